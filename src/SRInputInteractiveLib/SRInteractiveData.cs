/*
 * Carries what a callback is told about one interaction: the event type, the screen and world
 * positions, the object with its path and parameter, an enter flag and a distance. Reset puts
 * every field back to null, zero or false. InteractiveType holds the string constants for drag
 * start, drag move and drag end, and for entering and leaving a range.
 */
using UnityEngine;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// What a callback is told of an interaction.
    /// </summary>
    public class SRInteractiveData
    {
        public string m_strType;
        public string m_strInteractiveType;
        public Vector2 m_v2ScreenPosition;
        public Vector3 m_v3WorldPosition;
        public GameObject m_goInteractiveObj;
        public string m_strPath;
        public string m_strParam;
        public bool m_bEnter;
        public float m_distance;

        public void Reset()
        {
            m_strType = null;
            m_strInteractiveType = null;
            m_v2ScreenPosition = Vector2.zero;
            m_v3WorldPosition = Vector3.zero;
            m_goInteractiveObj = null;
            m_strPath = null;
            m_strParam = null;
            m_bEnter = false;
            m_distance = 0;
        }
    }

    public static class InteractiveType
    {
        public const string DragStart = "DragStart";
        public const string DragMove = "DragMove";
        public const string DragEnd = "DragEnd";
        public const string RangeEnter = "RangeEnter";
        public const string RangeExit = "RangeExit";
    }
}
