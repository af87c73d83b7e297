/*
 * Declares a one-argument callback that is generic over the value it receives and marked
 * contravariant with in.
 */
using UnityEngine;

namespace SRTransitionsLib
{
    public delegate void TweenCallback<in T>(T value);
}
