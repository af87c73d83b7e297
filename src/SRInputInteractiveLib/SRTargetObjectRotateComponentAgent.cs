/*
 * Turns a scene object in response to drag, two-finger, combined and scroll input. The agent
 * receives each event and passes it to every registered manipulator whose type implements the
 * matching handler interface. It hands the pointer delta on as turns about an x, y or z axis. The
 * gesture manipulator does the work: it can lock the turn to one axis based on the drag direction,
 * picks each axis from the camera, the world or the object, and composes the turns onto the
 * object's rotation before sending a callback. The mouse manipulator wraps a gesture manipulator
 * and only changes how the axis lock is chosen, and Init must run before events so every
 * manipulator shares the component's callback data.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using SRInputPerformanceLib;
using SRInputDeviceLib;

using Autofac;
using SRDevice.VLEventSystems;

namespace SRInputInteractiveLib
{
    [RegisterAttribute(typeof(ISRTargetObjectRotate), "Agent")]
    public class SRTargetObjectRotateComponentAgent : BaseComponentAgent<ISRTargetObjectRotateManipulate>,ISRTargetObjectRotate
        , ISRVLDragHandler, ISRVLScrollHandler, ISRTwoFingerDragBegin, ISRTwoFingerDragMove, ISRTwoFingerDragEnd
        , ISRCombineDragBegin, ISRCombineDragMove, ISRCombineDragEnd
    {
        private ISRDeviceMainInput mainInput;
        /// <summary>
        /// Fetches the device's main input on first read and caches it; if the manager still has
        /// none, the next read tries again.
        /// </summary>
        public ISRDeviceMainInput MainInput
        {
            get
            {
                if(mainInput == null)
                {
                    mainInput = SRVLInputManager.deviceMainInput;
                }
                return mainInput;
            }
        }


        /// <summary>
        /// Each space mode chooses the vector its axis turns about in the gesture manipulator: the
        /// camera's, the world's or the object's own; a mode other than these three leaves that
        /// axis as the zero vector.
        /// </summary>
        public RotateSpaceMode RotateSpaceModeX { get; set; }

        public RotateSpaceMode RotateSpaceModeY { get; set; }

        public RotateSpaceMode RotateSpaceModeZ { get; set; }

        /// <summary>
        /// A disabled axis has its input zeroed before the turn; the z axis is gated only by its
        /// switch, never by the lock flags.
        /// </summary>
        public bool EnableRotateX { get; set; } = true;

        public bool EnableRotateY { get; set; } = true;

        public bool EnableRotateZ { get; set; } = true;

        /// <summary>
        /// When true, each drag is held to a turn about one axis, chosen from the angle of the
        /// pointer delta to the horizontal.
        /// </summary>
        public bool IsLockRotateAxis { get; set; } = true;

        /// <summary>
        /// Sets the angle bands, in degrees, that switch the lock during a drag. With 60, a move
        /// under 30 degrees keeps only the horizontal turn, one over 60 keeps only the vertical
        /// turn, and moves in between keep the previous choice. At the default of 90 neither band
        /// can be reached, so the first move decides for the whole drag.
        /// </summary>
        public float LockRotateAxisAngleRange { get; set; } = 90f;

        /// <summary>
        /// Written by the gesture manipulator on each move; LockRotateX zeroes the horizontal delta
        /// h and LockRotateY zeroes the vertical delta v.
        /// </summary>
        public bool LockRotateX = false;
        public bool LockRotateY = false;

        /// <summary>
        /// Degrees of turn per unit of delta; for h it is also negated, so a rightward drag turns
        /// the object by a negative angle about its y axis vector.
        /// </summary>
        public float ConversionRatio = 1f;

        public SRTargetObjectRotateComponentAgent()
        {
            IgnoreGlobalEvent = true;
        }

        public void SetConversionRatio(float ratio)
        {
            ConversionRatio = ratio;
        }

        public override void Init()
        {
            base.Init();
            // 将callBack传给具体管理者
            foreach (var baseManipulate in manipulates.Values)
            {
                // Every manipulator is given the same callback data object, so their Reset and
                // type writes overwrite one another; no other shown code sets it.
                baseManipulate.m_cCallBackInfo = SRInteractiveComponent.m_cCallBackInfo;
            }
        }

        #region 事件处理接口

        /// <summary>
        /// Only manipulators that take the two-finger handler are told, so the mouse manipulator is
        /// skipped and the gesture one rearms its axis choice here.
        /// </summary>
        public void OnTwoFingerDragBegin(SRVLCustomEventData eventData)
        {
            foreach (var baseManipulate in manipulates.Values)
            {
                if(baseManipulate is ISRTwoFingerDragBegin)
                {
                    baseManipulate.OnBeginRotate(eventData);
                }
            }
        }

        public void OnTwoFingerDragEnd(SRVLCustomEventData eventData)
        {
            foreach (var baseManipulate in manipulates.Values)
            {
                if (baseManipulate is ISRTwoFingerDragEnd)
                {
                    baseManipulate.OnEndRotate(eventData);
                }
            }
        }

        public void OnTwoFingerDragMove(SRVLCustomEventData eventData)
        {
            foreach (var baseManipulate in manipulates.Values)
            {
                if (baseManipulate is ISRTwoFingerDragMove)
                {
                    // Horizontal delta feeds the turn about the y axis vector and vertical delta
                    // the turn about the x axis vector; z stays 0.
                    baseManipulate.OnRotate(eventData, eventData.delta.x, eventData.delta.y, 0);
                }
            }
        }

        public void OnCombineDragBegin(SRVLCustomEventData eventData)
        {
            foreach (var baseManipulate in manipulates.Values)
            {
                if (baseManipulate is ISRCombineDragBegin)
                {
                    baseManipulate.OnBeginRotate(eventData);
                }
            }
        }

        public void OnCombineDragEnd(SRVLCustomEventData eventData)
        {
            foreach (var baseManipulate in manipulates.Values)
            {
                if (baseManipulate is ISRCombineDragEnd)
                {
                    baseManipulate.OnEndRotate(eventData);
                }
            }
        }

        public void OnCombineDragMove(SRVLCustomEventData eventData)
        {
            foreach (var baseManipulate in manipulates.Values)
            {
                if (baseManipulate is ISRCombineDragMove)
                {
                    // The combined drag only rolls: its horizontal delta becomes the z turn, which
                    // the axis lock does not affect.
                    baseManipulate.OnRotate(eventData, 0, 0, eventData.delta.x);
                }
            }
        }

        public void OnDrag(SRVLCustomEventData eventData)
        {
            foreach (var baseManipulate in manipulates.Values)
            {
                // Among the shown manipulators this reaches only the mouse one; plain drags have
                // no begin or end here, so no StartRotate or EndRotate callback is sent for them.
                if (baseManipulate is ISRVLDragHandler)
                {
                    baseManipulate.OnRotate(eventData, eventData.delta.x, eventData.delta.y, 0);
                }
            }
        }

        public void OnScroll(SRVLCustomEventData eventData)
        {
            RaycastHit hit;
            // Rotates only when a ray from the current mouse position through the main camera hits
            // this object or one of its children; a miss or a hit elsewhere drops the scroll.
            if (Physics.Raycast(MainInput.CameraComponent.ScreenPointToRay(Input.mousePosition), out hit))
            {
                if (hit.transform.IsChildOf(gameobject.transform))
                {
                    foreach (var baseManipulate in manipulates.Values)
                    {
                        if (baseManipulate is ISRVLScrollHandler)
                        {
                            // Each wheel unit becomes ten units of roll before ConversionRatio is
                            // applied; for example, scrollDelta.y 1 with ratio 1 gives 10 degrees
                            // about the z axis vector.
                            baseManipulate.OnRotate(eventData, 0, 0, eventData.scrollDelta.y * 10);
                        }
                    }
                }
            }
        }

        #endregion
    }

    //  *** ISRTargetObjectRotateManipulate ***
    [RegisterAttribute(typeof(ISRTargetObjectRotateManipulate), "Gesture")]
    public class SRTargetObjectRotateGestureComponent : ISRTargetObjectRotateManipulate
        , ISRTwoFingerDragBegin, ISRTwoFingerDragMove, ISRTwoFingerDragEnd
        , ISRCombineDragBegin, ISRCombineDragMove, ISRCombineDragEnd
    {
        public SRTargetObjectRotateComponentAgent Agent;
        public SRInteractiveData m_cCallBackInfo { get; set; }

        /// <summary>
        /// True until the first move after a begin; that move picks the axis lock outright instead
        /// of using the bands.
        /// </summary>
        internal bool isBeginDrag = true;

        public void SetAgent(ISRPerformance agent)
        {
            Agent = agent as SRTargetObjectRotateComponentAgent;
        }

        public void OnTwoFingerDragBegin(SRVLCustomEventData eventData)
        {
        }

        public void OnTwoFingerDragEnd(SRVLCustomEventData eventData)
        {
        }

        public void OnTwoFingerDragMove(SRVLCustomEventData eventData)
        {
        }

        public void OnCombineDragMove(SRVLCustomEventData eventData)
        {
        }

        public void OnRotate(SRVLCustomEventData eventData, float h, float v, float z)
        {
            // Angle of the pointer delta from the horizontal, 0 to 90 degrees, taken from
            // eventData.delta rather than from h and v; delta (10, 2) gives about 11.3, and a
            // delta.x of 0 with non-zero y gives 90.
            float angle = Mathf.Atan(Mathf.Abs(eventData.delta.y) / Mathf.Abs(eventData.delta.x)) / Mathf.PI * 180;

            if (Agent.IsLockRotateAxis && isBeginDrag){
                isBeginDrag = false;
                // 45 degrees splits the first move: at 11.3 only h is kept, so the object turns
                // about the y axis vector, while (2, 10) at about 78.7 keeps only v.
                if (angle <= 45)
                {
                    Agent.LockRotateX = false;
                    Agent.LockRotateY = true;
                }
                else
                {
                    Agent.LockRotateX = true;
                    Agent.LockRotateY = false;
                }
            }
            else if (Agent.IsLockRotateAxis && !isBeginDrag)
            {
                if (angle < 90 - Agent.LockRotateAxisAngleRange)//角度小于 90 - LockRotateAxisAngleRange 时不绕Y轴转
                {
                    Agent.LockRotateX = false;
                    Agent.LockRotateY = true;
                }
                else if (angle > Agent.LockRotateAxisAngleRange)//角度大于 LockRotateAxisAngleRange 时不绕x轴转
                {
                    Agent.LockRotateX = true;
                    Agent.LockRotateY = false;
                }
            }
            else if (isBeginDrag)
            {
                isBeginDrag = false;
                Agent.LockRotateX = false;
                Agent.LockRotateY = false;
            }

            Vector3 vecx = Vector3.zero, vecy = Vector3.zero, vecz = Vector3.zero;

            // All three axis vectors are world-space directions, even in Local mode, since
            // transform.right, up and forward are given in world space.
            switch (Agent.RotateSpaceModeX)
            {
                case RotateSpaceMode.Screen:
                    vecx = Agent.MainInput.CameraGameObject.transform.right;
                    break;
                case RotateSpaceMode.World:
                    vecx = Vector3.right;
                    break;
                case RotateSpaceMode.Local:
                    vecx = Agent.gameobject.transform.right;
                    break;
                default:
                    break;
            }

            switch (Agent.RotateSpaceModeY)
            {
                case RotateSpaceMode.Screen:
                    vecy = Agent.MainInput.CameraGameObject.transform.up;
                    break;
                case RotateSpaceMode.World:
                    vecy = Vector3.up;
                    break;
                case RotateSpaceMode.Local:
                    vecy = Agent.gameobject.transform.up;
                    break;
                default:
                    break;
            }

            switch (Agent.RotateSpaceModeZ)
            {
                case RotateSpaceMode.Screen:
                    vecz = Agent.MainInput.CameraGameObject.transform.forward;
                    break;
                case RotateSpaceMode.World:
                    vecz = Vector3.forward;
                    break;
                case RotateSpaceMode.Local:
                    vecz = Agent.gameobject.transform.forward;
                    break;
                default:
                    break;
            }

            h = Agent.EnableRotateX == false || Agent.LockRotateX == true ? 0 : h;
            v = Agent.EnableRotateY == false || Agent.LockRotateY == true ? 0 : v;
            z = Agent.EnableRotateZ == false ? 0 : z;

            // Values are degrees for Quaternion.AngleAxis: with ratio 0.5 and h 10, hnum is -5.
            float hnum = -Agent.ConversionRatio * h;
            float vnum = Agent.ConversionRatio * v;
            float znum = Agent.ConversionRatio * z;

            Quaternion qx = Quaternion.AngleAxis(vnum, vecx);
            Quaternion qy = Quaternion.AngleAxis(hnum, vecy);
            Quaternion qz = Quaternion.AngleAxis(znum, vecz);

            // Each turn is multiplied on the left of the current rotation, so it acts about the
            // fixed axis vector rather than one already turned; x is applied first, then y, then
            // z.
            Quaternion qxyz = Agent.gameobject.transform.rotation;
            qxyz = qx * qxyz;
            qxyz = qy * qxyz;

            Agent.gameobject.transform.rotation = qz * qxyz;

            // Reset comes before the type so no field from an earlier callback carries into this
            // one.
            m_cCallBackInfo.Reset();
            m_cCallBackInfo.m_strType = "Rotate";
            Agent.CallBackInvoke(eventData.customButton, m_cCallBackInfo);
        }

        public void OnBeginRotate(SRVLCustomEventData eventData)
        {
            // Arms the first-move axis choice for the coming drag.
            isBeginDrag = true;
            m_cCallBackInfo.Reset();
            m_cCallBackInfo.m_strType = "StartRotate";
            Agent.CallBackInvoke(eventData.customButton, m_cCallBackInfo);
        }

        public void OnEndRotate(SRVLCustomEventData eventData)
        {
            m_cCallBackInfo.Reset();
            m_cCallBackInfo.m_strType = "EndRotate";
            Agent.CallBackInvoke(eventData.customButton, m_cCallBackInfo);
        }

        public void OnCombineDragBegin(SRVLCustomEventData eventData)
        {
        }

        public void OnCombineDragEnd(SRVLCustomEventData eventData)
        {
        }
    }

    //  *** ISRTargetObjectRotateManipulate for the mouse: drag and wheel ***
    [RegisterAttribute(typeof(ISRTargetObjectRotateManipulate), "Mouse")]
    public class SRTargetObjectRotateMouseComponent : ISRTargetObjectRotateManipulate, ISRVLDragHandler, ISRVLScrollHandler
    {
        /// <summary>
        /// Turns the object as the gesture manipulator does; it is not handed two-finger or
        /// combined events, since this class does not take their handlers.
        /// </summary>
        private readonly SRTargetObjectRotateGestureComponent rotate = new SRTargetObjectRotateGestureComponent();

        /// <summary>
        /// Forwards to the wrapped manipulator so the data the agent assigns in Init reaches the
        /// object that sends the callbacks.
        /// </summary>
        public SRInteractiveData m_cCallBackInfo
        {
            get { return rotate.m_cCallBackInfo; }
            set { rotate.m_cCallBackInfo = value; }
        }

        public void SetAgent(ISRPerformance agent)
        {
            rotate.SetAgent(agent);
        }

        public void OnBeginRotate(SRVLCustomEventData eventData)
        {
            rotate.OnBeginRotate(eventData);
        }

        public void OnEndRotate(SRVLCustomEventData eventData)
        {
            rotate.OnEndRotate(eventData);
        }

        public void OnRotate(SRVLCustomEventData eventData, float h, float v, float z)
        {
            // The mouse sends no begin, so each step picks its turn from its own direction.
            rotate.isBeginDrag = true;
            rotate.OnRotate(eventData, h, v, z);
        }

        /// <summary>
        /// Left empty: it lets the agent's drag type check select this manipulator, and the agent
        /// then calls OnRotate directly.
        /// </summary>
        public void OnDrag(SRVLCustomEventData eventData)
        {
        }

        /// <summary>
        /// Left empty: it lets the agent's scroll type check select this manipulator.
        /// </summary>
        public void OnScroll(SRVLCustomEventData eventData)
        {
        }
    }
}
