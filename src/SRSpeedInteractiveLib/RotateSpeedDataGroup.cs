/*
 * Pairs a rotation with a time as one internal sample; it is the rotation counterpart of
 * MoveSpeedDataGroup.
 */
using UnityEngine;

namespace SRSpeedInteractiveLib
{
    struct RotateSpeedDataGroup
    {
        public Quaternion rotateValue;
        public float Time;
    }
}
