/*
 * Moves an interactive object's game object in response to pointer drags, keeping all drag state
 * on a shared SRPerformanceDragAgent that SetAgent must supply before any handler runs. A drag
 * arrives as OnDown, which gates the drag and records grab offsets, then OnBeginDrag for the
 * DragStart callback, then repeated OnDrag calls that reach Move, and finally OnEndDrag, which
 * clears m_BeginDrag and sends DragEnd. Move projects the pointer onto a world plane, may snap the
 * object onto a surface under the pointer, and clamps or grid-snaps the object's footprint to the
 * agent's bounds before it writes the position. A click in a non-Normal move type toggles
 * select-move, and separate vertical handlers shift the object along the plane normal. Begin, move
 * and end of a planar drag are reported through CallBackInvoke, keyed by the input button.
 */
using System;
using System.Linq;
using SRDevice.VLEventSystems;
using SRInputDeviceLib;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// 拖动控制基类
    /// </summary>
    public class DragManipulateBase : ISRDragManipulate
    {

        /// <summary>
        /// World-space offset from the object's position to the point where it was grabbed.
        /// OnDragBeginHandler sets it and Move subtracts it, so the object keeps that offset from
        /// the pointer.
        /// </summary>
        protected Vector3 _SelfPlaneOffset;
        /// <summary>
        /// Selects the world plane used by every projection, clamp and surface cast below. The
        /// initializer fixes it to the XZ plane, so the 2D plane coordinates are (x, z) and height
        /// is the y axis.
        /// </summary>
        protected readonly PlaneType planeType = PlaneType.PLANEXZ;
        /// <summary>
        /// 自身线到平面的距离
        /// </summary>
        protected float _CurrentRayLength;

        /// <summary>
        /// 射线是否和平面平行
        /// </summary>
        protected bool _IsRayInsertPlane;
        /// <summary>
        /// Button key of the last raised callback. OnDragMoveRaise replaces it with "Always" when
        /// the move type is not Normal.
        /// </summary>
        protected string customButton = "";
        /// <summary>
        /// Length limit for every physics raycast in this class.
        /// </summary>
        protected readonly int _RaycastDistance = 1000;
        /// <summary>
        /// Screen-space offset from the object's projected position to the pointer at grab time.
        /// Move subtracts it so the ray is cast through the object's own screen point.
        /// </summary>
        protected Vector2 OriginalScreenOffset;
        /// <summary>
        /// Shared scratch fields: each Physics.Raycast here writes hit, so a value read from it
        /// belongs to the most recent cast.
        /// </summary>
        protected Ray ray;
        protected RaycastHit hit;
        /// <summary>
        /// Fetched lazily from SRVLInputManager.deviceMainInput on first use in Move,
        /// OnDragBeginHandler or GetWorldPointInPlane.
        /// </summary>
        protected Camera m_mainCamera;
        protected SRPerformanceDragAgent Agent;


        /// <summary>
        /// Agent must be an SRPerformanceDragAgent: the as cast yields null for any other type, and
        /// every handler dereferences Agent.
        /// </summary>
        public void SetAgent(SRInputPerformanceLib.ISRPerformance agent)
        {
            Agent = agent as SRPerformanceDragAgent;
        }

        public virtual void Init()
        {

        }
        /// <summary>
        /// The base begin only raises the DragStart callback. Gating and setting m_BeginDrag happen
        /// in OnDown or in subclass overrides.
        /// </summary>
        public virtual void OnBeginDrag(SRVLCustomEventData eventData)
        {
            this.OnDragBeginRaise(eventData);
        }
        /// <summary>
        /// Runs the drag gate and records the grab offsets that Move uses in keep-offset mode.
        /// </summary>
        public virtual void OnDown(SRVLCustomEventData eventData)
        {
            OnDragBeginHandler(eventData);
        }
        public virtual void OnDrag(SRVLCustomEventData eventData)
        {
            OnDragMoveHandler(eventData);
        }
        public virtual void OnEndDrag(SRVLCustomEventData eventData)
        {
            OnDragEndHandler(eventData);
        }
        public virtual void process()
        {

        }

        /// <summary>
        /// Toggles click-to-move for non-Normal move types. The first master-button click sets
        /// m_bSelectMove and calls Agent.StartUpdate(-1); the next clears it and calls StopUpdate.
        /// Normal mode is left to the drag handlers, which in turn refuse non-Normal modes.
        /// </summary>
        public virtual void OnClick(SRVLCustomEventData eventData)
        {
            if (!Agent.EnableEventCtrl)
            {
                return;
            }
            if (eventData.customButton != "mastercontrol0")
            {
                return;
            }
            if (Agent.m_nMoveType == DragMoveType.Normal)
            {
                return;
            }
            if (Agent.m_bSelectMove)
            {
                Agent.m_bSelectMove = false;
                Agent.StopUpdate();
                return;
            }
            else
            {
                Agent.m_bSelectMove = true;
                Agent.StartUpdate(-1);
            }
        }
        /// <summary>
        /// 控制平面拖动物体
        /// </summary>
        /// <param name="screenPosition">鼠标位置</param>
        public virtual void Move(Vector3 screenPosition, string cusButton = "")
        {
            if (m_mainCamera == null)
            {
                m_mainCamera = SRVLInputManager.deviceMainInput.CameraComponent;
            }
            // Refreshes Agent.m_bStickPlane from the surface under the object, before Move decides
            // below whether to snap to the pointer's hit.
            DetectStickOfHeight();

            Vector3 Target = Vector3.zero;

            // All three branches project the same way. Only a normal drag with
            // IsKeepOriginalOffset then subtracts the grab offset, so the object trails the
            // pointer as it was grabbed. Select-move applies no offset, because OnDragBeginHandler
            // returns before recording offsets when the move type is not Normal.
            if (!Agent.m_bSelectMove)
            {
                if (Agent.IsKeepOriginalOffset)
                {
                    Target = GetWorldPointInPlane(planeType, Agent._SelfPlanePoint, screenPosition, Agent._SelfPlanePoint);
                    Target -= _SelfPlaneOffset;
                }
                else
                {
                    Target = GetWorldPointInPlane(planeType, Agent._SelfPlanePoint, screenPosition, Agent._SelfPlanePoint);
                }
            }
            else
            {
                Target = GetWorldPointInPlane(planeType, Agent._SelfPlanePoint, screenPosition, Agent._SelfPlanePoint);
            }

            // The same rule applies to the ray: a shifted screen point is used only in keep-offset
            // normal drags. Example: a pointer at (500, 300) with OriginalScreenOffset (20, 10)
            // casts the ray through (480, 290).
            if (!Agent.m_bSelectMove)
            {
                if (Agent.IsKeepOriginalOffset)
                {
                    screenPosition -= new Vector3(OriginalScreenOffset.x, OriginalScreenOffset.y);

                    ray = m_mainCamera.ScreenPointToRay(screenPosition);
                }
                else
                {
                    ray = m_mainCamera.ScreenPointToRay(screenPosition);
                }
            }
            else
            {
                ray = m_mainCamera.ScreenPointToRay(screenPosition);
            }

            // The pointer ray is cast against RayLayerMask. The hit matters below only when
            // sticking is on, and GridMove also uses it.
            bool bHit = Physics.Raycast(ray, out hit, _RaycastDistance, Agent.RayLayerMask);
            if (bHit)
            {
                // When sticking, the surface hit replaces the plane point. The object sits
                // KeeyDistance above the hit along world up, the plane anchor moves to the
                // object's current position, and the object is turned to the surface normal.
                if (Agent.m_bStickPlane)
                {
                    Target = hit.point + Vector3.up * Agent.KeeyDistance;
                    Agent._SelfPlanePoint = Agent.gameobject.transform.position;
                    VerticalCalculation(hit);
                }
            }

            // A target farther than RayMaxDistance is pulled back onto the ray at that distance
            // from the camera. A RayMaxDistance of zero or less turns this limit off.
            _CurrentRayLength = Vector3.Distance(m_mainCamera.transform.position, Target);
            if (Agent.RayMaxDistance > 0 && _CurrentRayLength > Agent.RayMaxDistance)
            {
                Target = m_mainCamera.transform.position + ray.direction.normalized * Agent.RayMaxDistance;
            }
            // Recomputed to the object's distance.
            _CurrentRayLength = Vector3.Distance(m_mainCamera.transform.position, Agent.gameobject.transform.position);

            // At 85° or more from camera forward the pointer ray runs nearly along the plane and
            // the intersection is unreliable, so the target is placed RayMaxDistance along the
            // ray; with no limit the target stays where it is.
            _IsRayInsertPlane = Mathf.Abs(Vector3.Angle(m_mainCamera.transform.forward, Target - m_mainCamera.transform.position)) >= 85;
            if (_IsRayInsertPlane && Agent.RayMaxDistance > 0)
            {
                Target = m_mainCamera.transform.position + ray.direction.normalized * Agent.RayMaxDistance;
            }

            // Reduces the target to 2D coordinates in the drag plane, so it can be checked against
            // m_v2MinPoint and m_v2MaxPoint.
            Vector2 onPlanePosition = Vector2.zero;
            if (planeType == PlaneType.PLANEXZ)
            {
                onPlanePosition = new Vector2(Target.x, Target.z);
            }
            else if (planeType == PlaneType.PLANEXY)
            {
                onPlanePosition = new Vector2(Target.x, Target.y);
            }
            else
            {
                onPlanePosition = new Vector2(Target.y, Target.z);
            }

            // v2Top and v2Bottom are the low and high corners of the object's footprint, centered
            // on the target. Example: center (5, 5) with m_v2OjbSize (2, 4) gives (4, 3) and (6,
            // 7).
            Vector2 v2Top = onPlanePosition - Agent.m_v2OjbSize / 2;
            Vector2 v2Bottom = onPlanePosition + Agent.m_v2OjbSize / 2;

            Vector3 gPosition = Target;
            Vector2 v2PlanePos = onPlanePosition;
            if (!Agent.m_bGridDrag)
            {
                // Free drag clamps the footprint inside the bounds. Example with min x 0, max x 10
                // and size x 2: a center x of 0.5 has a low corner of -0.5, so the center becomes
                // 1. The max checks run after the min checks, so a footprint of 12 centered at 5
                // is set to 6 and then to 4, ending flush with the max edge.
                if (v2Top.x < Agent.m_v2MinPoint.x || v2Top.y < Agent.m_v2MinPoint.y || v2Bottom.x > Agent.m_v2MaxPoint.x || v2Bottom.y > Agent.m_v2MaxPoint.y)//限制大范围
                {
                    if (v2Top.x < Agent.m_v2MinPoint.x)
                    {
                        v2PlanePos.x = Agent.m_v2MinPoint.x + Agent.m_v2OjbSize.x / 2;
                    }
                    if (v2Top.y < Agent.m_v2MinPoint.y)
                    {
                        v2PlanePos.y = Agent.m_v2MinPoint.y + Agent.m_v2OjbSize.y / 2;
                    }

                    if (v2Bottom.x > Agent.m_v2MaxPoint.x)
                    {
                        v2PlanePos.x = Agent.m_v2MaxPoint.x - Agent.m_v2OjbSize.x / 2;
                    }
                    if (v2Bottom.y > Agent.m_v2MaxPoint.y)
                    {
                        v2PlanePos.y = Agent.m_v2MaxPoint.y - Agent.m_v2OjbSize.y / 2;
                    }

                    // Writes the clamped 2D position back into the plane's axes; the third axis
                    // keeps the target's value.
                    if (planeType == PlaneType.PLANEXZ)
                    {
                        gPosition.x = v2PlanePos.x;
                        gPosition.z = v2PlanePos.y;
                    }
                    else if (planeType == PlaneType.PLANEXY)
                    {
                        gPosition.x = v2PlanePos.x;
                        gPosition.y = v2PlanePos.y;
                    }
                    else
                    {
                        gPosition.y = v2PlanePos.x;
                        gPosition.z = v2PlanePos.y;
                    }
                    Target = gPosition;
                }

                // The move callback fires before the transform is updated, so listeners get the
                // new position in m_v3WorldPosition while the transform still holds the old one.
                // An unchanged position raises nothing.
                if (Agent.gameobject.transform.position != Target)
                {
                    OnDragMoveRaise(cusButton, Target, new Vector2(screenPosition.x, screenPosition.y));

                    Agent.gameobject.transform.position = Target;
                }
            }
            else
            {
                //栅格化
                GridMove(bHit, v2Top, v2Bottom, gPosition, v2PlanePos, screenPosition, cusButton);
            }
        }

        /// <summary>
        /// Grid drag: each axis either clamps to the bounds as Move does, or snaps the footprint's
        /// low corner to the nearest grid line measured from m_v2MinPoint. Here the min side wins
        /// when a footprint overflows both sides. The components of m_GridSize must be nonzero.
        /// </summary>
        private void GridMove(bool bHit, Vector2 v2Top, Vector2 v2Bottom, Vector3 gPosition,
            Vector2 v2PlanePos, Vector3 screenPosition, string cusButton = "")
        {
            if (v2Top.x < Agent.m_v2MinPoint.x || v2Bottom.x > Agent.m_v2MaxPoint.x)
            {
                if (v2Top.x < Agent.m_v2MinPoint.x)
                {
                    v2PlanePos.x = Agent.m_v2MinPoint.x + Agent.m_v2OjbSize.x / 2;
                }
                else if (v2Bottom.x > Agent.m_v2MaxPoint.x)
                {
                    v2PlanePos.x = Agent.m_v2MaxPoint.x - Agent.m_v2OjbSize.x / 2;
                }
            }
            else
            {
                // This is the fraction of a cell that the low corner sits past its last grid line;
                // under half rounds down, otherwise up. Example: min 0, grid 1, size 2 and a low
                // corner of 3.3 give 0.3, cell 3 and center 4; a low corner of 3.7 gives cell 4
                // and center 5. The int cast truncates, which equals floor here because this
                // branch runs only with the low corner at or above the min.
                if ((v2Top.x - Agent.m_v2MinPoint.x) % Agent.m_GridSize.x / Agent.m_GridSize.x < 0.5f)
                {
                    v2PlanePos.x = Agent.m_v2MinPoint.x + ((int)((v2Top.x - Agent.m_v2MinPoint.x) / Agent.m_GridSize.x) * Agent.m_GridSize.x) + (Agent.m_v2OjbSize / 2).x;
                }
                else
                {
                    v2PlanePos.x = Agent.m_v2MinPoint.x + (((int)((v2Top.x - Agent.m_v2MinPoint.x) / Agent.m_GridSize.x) + 1) * Agent.m_GridSize.x) + (Agent.m_v2OjbSize / 2).x;
                }
            }

            if (v2Top.y < Agent.m_v2MinPoint.y || v2Bottom.y > Agent.m_v2MaxPoint.y)
            {
                if (v2Top.y < Agent.m_v2MinPoint.y)
                {
                    v2PlanePos.y = Agent.m_v2MinPoint.y + Agent.m_v2OjbSize.y / 2;
                }
                else if (v2Bottom.y > Agent.m_v2MaxPoint.y)
                {
                    v2PlanePos.y = Agent.m_v2MaxPoint.y - Agent.m_v2OjbSize.y / 2;
                }
            }
            else
            {
                // The same snapping, applied to the second plane axis.
                if ((v2Top.y - Agent.m_v2MinPoint.y) % Agent.m_GridSize.y / Agent.m_GridSize.y < 0.5f)
                {
                    v2PlanePos.y = Agent.m_v2MinPoint.y + ((int)((v2Top.y - Agent.m_v2MinPoint.y) / Agent.m_GridSize.y) * Agent.m_GridSize.y) + (Agent.m_v2OjbSize / 2).y;
                }
                else
                {
                    v2PlanePos.y = Agent.m_v2MinPoint.y + (((int)((v2Top.y - Agent.m_v2MinPoint.y) / Agent.m_GridSize.y) + 1) * Agent.m_GridSize.y) + (Agent.m_v2OjbSize / 2).y;
                }
            }

            // After snapping, the height axis is re-seated only when the pointer ray hit
            // something, casting on that collider's layer alone.
            if (planeType == PlaneType.PLANEXZ)
            {
                gPosition.x = v2PlanePos.x;
                gPosition.z = v2PlanePos.y;

                if (bHit)
                {
                    RaycastGetHeight(ref gPosition, Vector3.down, Vector3.up, _RaycastDistance, 1 << hit.collider.gameObject.layer, planeType);
                }

            }
            else if (planeType == PlaneType.PLANEXY)
            {
                gPosition.x = v2PlanePos.x;
                gPosition.y = v2PlanePos.y;

                if (bHit)
                {
                    RaycastGetHeight(ref gPosition, Vector3.forward, Vector3.back, _RaycastDistance, 1 << hit.collider.gameObject.layer, planeType);
                }



            }
            else
            {
                gPosition.y = v2PlanePos.x;
                gPosition.z = v2PlanePos.y;

                if (bHit)
                {
                    RaycastGetHeight(ref gPosition, Vector3.right, Vector3.left, _RaycastDistance, 1 << hit.collider.gameObject.layer, planeType);
                }


            }

            // The same order as in Move: the callback fires first, then the transform is set.
            if (Agent.gameobject.transform.position != gPosition)
            {
                OnDragMoveRaise(cusButton, gPosition, new Vector2(screenPosition.x, screenPosition.y));

                Agent.gameobject.transform.position = gPosition;
            }
        }

        //是否检测物体下方是否物体
        private void DetectStickOfHeight()
        {
            // Sets Agent.m_bStickPlane. On the XZ plane it looks for a surface by casting downward
            // from 10 units above the object and, if that finds nothing, upward from 10 units
            // below it, on RayLayerMask within _RaycastDistance.
            Vector3 dir1, dir2;
            if (PlaneType.PLANEXZ == planeType)
            {
                dir1 = Vector3.down;
                dir2 = Vector3.up;
            }
            else if (PlaneType.PLANEXY == planeType)
            {
                dir1 = Vector3.forward;
                dir2 = Vector3.back;
            }
            else
            {
                dir1 = Vector3.right;
                dir2 = Vector3.left;
            }
            bool bRet = false;
            Vector3 RealPoint;
            if (Physics.Raycast(Agent.gameobject.transform.position - dir1 * 10, dir1, out hit, _RaycastDistance, Agent.RayLayerMask) ||
                Physics.Raycast(Agent.gameobject.transform.position - dir2 * 10, dir2, out hit, _RaycastDistance, Agent.RayLayerMask))
            {
                RealPoint = hit.point;
                bRet = true;
            }
            else
            {
                bRet = false;
                RealPoint = Agent.gameobject.transform.position;
            }
            Debug.Log(bRet);
            // A non-None VerticalPlaneDir forces sticking whether or not a surface was found.
            if (VerticalPlaneType.None != Agent.VerticalPlaneDir)
            {
                Agent.m_bStickPlane = true;
                return;
            }

            // Otherwise sticking needs a surface within TriggerDistance of the object, or any
            // surface when TriggerDistance is zero or less. Example: an object at y 5 over ground
            // at y 0 is 5 away, so a TriggerDistance of 3 turns sticking off and 6 turns it on.
            if (bRet)
            {
                if (Agent.TriggerDistance > 0)
                {
                    if (Mathf.Abs(Vector3.Distance(Agent.gameobject.transform.position, RealPoint)) <= Agent.TriggerDistance)
                    {
                        Agent.m_bStickPlane = true;
                    }
                    else
                    {
                        Agent.m_bStickPlane = false;
                    }
                }
                else
                {
                    Agent.m_bStickPlane = true;
                }
            }
            else
            {
                Agent.m_bStickPlane = false;
            }
        }

        //垂直平面物体转向
        protected void VerticalCalculation(RaycastHit hit)
        {
            // Turns one object axis to the surface normal, or to its negation, per
            // VerticalPlaneDir. None keeps the rotation, and an undefined enum value throws
            // ArgumentOutOfRangeException.
            switch (Agent.VerticalPlaneDir)
            {
                case VerticalPlaneType.Up:
                    Agent.gameobject.transform.up = hit.normal;
                    break;
                case VerticalPlaneType.Down:
                    Agent.gameobject.transform.up = -hit.normal;
                    break;
                case VerticalPlaneType.Left:
                    Agent.gameobject.transform.right = -hit.normal;
                    break;
                case VerticalPlaneType.Right:
                    Agent.gameobject.transform.right = hit.normal;
                    break;
                case VerticalPlaneType.Forward:
                    Agent.gameobject.transform.forward = hit.normal;
                    break;
                case VerticalPlaneType.Back:
                    Agent.gameobject.transform.forward = -hit.normal;
                    break;
                case VerticalPlaneType.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Drag gate used by OnDown. Any failed check clears m_BeginDrag, but nothing here sets it
        /// true; the Mouse and Touch subclasses do that in OnBeginDrag.
        /// </summary>
        protected void OnDragBeginHandler(SRVLCustomEventData eventData)
        {
            if (eventData == null)
            {
                Agent.m_BeginDrag = false;
                return;
            }

            if (eventData.customButton != "mastercontrol0")
            {
                Agent.m_BeginDrag = false;
                return;
            }

            if (Agent.m_nMoveType != DragMoveType.Normal)
            {
                Agent.m_BeginDrag = false;
                return;
            }
            if (!Agent.EnableCtrl)
            {
                Agent.m_BeginDrag = false;
                return;
            }
            if (!Agent.EnableEventCtrl)
            {
                Agent.m_BeginDrag = false;
                return;
            }
            if (null == Agent.IObject)
            {
                Agent.m_BeginDrag = false;
                return;
            }
            if (Agent.DicInteractiveInfo.Count <= 0)
            {
                Agent.m_BeginDrag = false;
                return;
            }
            Agent.m_objcurrentDragCollider = eventData.pointerCurrentRaycast.gameObject;
            // A collider in the agent's ignore list ends the begin without changing m_BeginDrag or
            // the recorded offsets.
            if (Agent.GetIgnoreObjectCount() != 0)
            {
                if (Agent.GetIgnoreObject(Agent.m_objcurrentDragCollider))
                {
                    return;
                }
            }

            if (m_mainCamera == null)
            {
                m_mainCamera = SRVLInputManager.deviceMainInput.CameraComponent;
            }
            DetectStickOfHeight();
            // Grab state for keep-offset drags: the plane is anchored at the hit point,
            // _SelfPlaneOffset keeps the hit minus the object position, and OriginalScreenOffset
            // keeps the pointer minus the object's screen point. Example: a pointer at (400, 300)
            // over an object drawn at (380, 290) stores (20, 10).
            if (Agent.IsKeepOriginalOffset)
            {
                Agent._SelfPlanePoint = eventData.pointerCurrentRaycast.worldPosition;
                _SelfPlaneOffset = eventData.pointerCurrentRaycast.worldPosition - Agent.gameobject.transform.position;
                OriginalScreenOffset = eventData.position - (Vector2)m_mainCamera.WorldToScreenPoint(Agent.gameobject.transform.position);
            }
        }
        /// <summary>
        /// Moves only while a normal drag has begun. The event's button is passed on and becomes
        /// the callback key.
        /// </summary>
        protected void OnDragMoveHandler(SRVLCustomEventData eventData)
        {
            if (Agent.EnableEventCtrl == false)
            {
                return;
            }
            if (Agent.m_nMoveType != DragMoveType.Normal)
            {
                return;
            }
            if (false == Agent.m_BeginDrag)
            {
                return;
            }

            Move(eventData.position, eventData.customButton);
        }
        protected void OnDragEndHandler(SRVLCustomEventData eventData)
        {
            if (Agent.EnableEventCtrl == false)
            {
                return;
            }
            if (Agent.m_nMoveType != DragMoveType.Normal)
            {
                return;
            }
            if (false == Agent.m_BeginDrag)
            {
                return;
            }
            // Cleared before DragEnd is raised, so listeners already see the drag as finished.
            Agent.m_BeginDrag = false;
            this.OnDragEndRaise(eventData);
        }

        /// <summary>
        /// 射线检测，获取碰撞物全的位置
        /// </summary>
        private void RaycastGetHeight(ref Vector3 position, Vector3 dir1, Vector3 dir2, int distance, int layer, PlaneType type)
        {
            // Acts only when sticking. It casts from the position itself along dir1, then along
            // dir2, on the given layer mask, and sets the plane's height coordinate to the hit's y
            // plus KeeyDistance. With no hit the position is left as is. Example on XZ: a hit at y
            // 2 with KeeyDistance 0.5 sets y to 2.5.
            if (Agent.m_bStickPlane && Physics.Raycast(position, dir1, out hit, distance, layer))
            {
                if (PlaneType.PLANEXZ == type)
                {
                    position.y = hit.point.y + Agent.KeeyDistance;
                }
                else if (PlaneType.PLANEXY == type)
                {
                    position.z = hit.point.y + Agent.KeeyDistance;
                }
                else
                {
                    position.x = hit.point.y + Agent.KeeyDistance;
                }
            }
            else if (Agent.m_bStickPlane && Physics.Raycast(position, dir2, out hit, distance, layer))
            {
                if (PlaneType.PLANEXZ == type)
                {
                    position.y = hit.point.y + Agent.KeeyDistance;
                }
                else if (PlaneType.PLANEXY == type)
                {
                    position.z = hit.point.y + Agent.KeeyDistance;
                }
                else
                {
                    position.x = hit.point.y + Agent.KeeyDistance;
                }
            }

        }

        /// <summary>
        /// Projects a screen point onto the plane through PointPosition, whose axes come from the
        /// planeType field, using OtherPointInPlane as the plane point for the intersection.
        /// CalculateUtility supplies the normal and the intersection. It also writes
        /// _CurrentRayLength and _IsRayInsertPlane, which Move later recomputes.
        /// </summary>
        private Vector3 GetWorldPointInPlane(PlaneType type, Vector3 PointPosition, Vector2 ScreenPos, Vector3 OtherPointInPlane)
        {
            Vector3 DirPos1 = Vector3.zero;
            Vector3 DirPos2 = Vector3.zero;
            switch (planeType)
            {
                case PlaneType.PLANEXY:
                    {
                        DirPos1 = PointPosition + Vector3.right;
                        DirPos2 = PointPosition + Vector3.up;
                    }
                    break;
                case PlaneType.PLANEXZ:
                    {
                        DirPos1 = PointPosition + Vector3.right;
                        DirPos2 = PointPosition + Vector3.forward;
                    }
                    break;
                case PlaneType.PLANEZY:
                    {
                        DirPos1 = PointPosition + Vector3.up;
                        DirPos2 = PointPosition + Vector3.forward;
                    }
                    break;
            }
            Vector3 normal = CalculateUtility.Calculate3PointsPlaneNormal(PointPosition, DirPos1, DirPos2);

            // Draws the plane's defining triangle in the Scene view.
            Debug.DrawLine(PointPosition, DirPos1, Color.yellow);

            Debug.DrawLine(DirPos1, DirPos2, Color.yellow);

            Debug.DrawLine(PointPosition, DirPos2, Color.yellow);

            if (m_mainCamera == null)
            {
                m_mainCamera = SRVLInputManager.deviceMainInput.CameraComponent;
            }
            Ray ray = m_mainCamera.ScreenPointToRay(ScreenPos);

            // The line starts at ScreenToWorldPoint of the screen point widened with z 0 and runs
            // along the pointer ray's direction.
            Vector3 WorldTargetPoint = CalculateUtility.CalculateIntersectionOfLineAndPlane(m_mainCamera.ScreenToWorldPoint(ScreenPos), ray.direction, normal, OtherPointInPlane);

            _CurrentRayLength = Vector3.Distance(m_mainCamera.transform.position, Agent.gameobject.transform.position);

            // A near-parallel ray falls back to a point on the ray at the object's current camera
            // distance. Example: an object 4 units from the camera gives a target 4 units along
            // the ray.
            _IsRayInsertPlane = Mathf.Abs(Vector3.Angle(m_mainCamera.transform.forward, WorldTargetPoint - m_mainCamera.transform.position)) >= 85;
            if (_IsRayInsertPlane)
            {
                WorldTargetPoint = m_mainCamera.transform.position + ray.direction * _CurrentRayLength;
            }

            _CurrentRayLength = Vector3.Distance(m_mainCamera.transform.position, WorldTargetPoint);
            // The RayMaxDistance limit then applies as it does in Move.
            if (Agent.RayMaxDistance > 0 && _CurrentRayLength > Agent.RayMaxDistance)
            {
                WorldTargetPoint = m_mainCamera.transform.position + ray.direction * Agent.RayMaxDistance;
            }


            return WorldTargetPoint;
        }

        /// <summary>
        /// Vertical-drag gate used by SRDragCombineManipulate. It requires the event to
        /// raycast-select the object and refuses select-move and ClickMove. Unlike the planar gate,
        /// it clears m_BeginDrag for ignored colliders and sets it true when every check passes.
        /// </summary>
        protected void OnVerticalBeginHandler(SRVLCustomEventData eventData)
        {
            if (null == Agent.IObject)
            {
                Agent.m_BeginDrag = false;
                return;
            }
            if (Agent.DicInteractiveInfo.Count <= 0)
            {
                Agent.m_BeginDrag = false;
                return;
            }
            if (eventData == null)
            {
                Agent.m_BeginDrag = false;
                return;
            }
            if (!eventData.IsRaycastSelectObject())
            {
                Agent.m_BeginDrag = false;
                return;
            }
            if (Agent.m_bSelectMove || Agent.m_nMoveType == DragMoveType.ClickMove)
            {
                Agent.m_BeginDrag = false;
                return;
            }
            Agent.m_objcurrentDragCollider = eventData.pointerCurrentRaycast.gameObject;
            if (Agent.GetIgnoreObjectCount() != 0)
            {
                if (Agent.GetIgnoreObject(Agent.m_objcurrentDragCollider))
                {
                    Agent.m_BeginDrag = false;
                    return;
                }
            }

            Agent.m_BeginDrag = true;




        }
        /// <summary>
        /// Slides the object along the plane's normal by the event's vertical delta scaled by
        /// DeltaScale. Example: a delta.y of 12 with a DeltaScale of 0.01 lifts it 0.12 on the XZ
        /// plane.
        /// </summary>
        protected void OnVerticalMoveHandler(SRVLCustomEventData eventData)
        {

            if (Agent.m_bSelectMove || Agent.m_nMoveType == DragMoveType.ClickMove)
            {
                return;
            }
            if (!Agent.m_BeginDrag)
            {
                return;
            }

            if (planeType == PlaneType.PLANEXZ)
            {
                Agent.gameobject.transform.position += Vector3.up * eventData.delta.y * Agent.DeltaScale;
            }
            else if (planeType == PlaneType.PLANEXY)
            {
                Agent.gameobject.transform.position += Vector3.forward * eventData.delta.y * Agent.DeltaScale;
            }
            else
            {
                Agent.gameobject.transform.position += Vector3.right * eventData.delta.y * Agent.DeltaScale;
            }
            // Keeps the object from ending below a surface after the shift.
            CheckObjectBelowPlane();


        }
        protected void OnVerticalEndHandler(SRVLCustomEventData eventData)
        {
            // In select-move mode m_BeginDrag is left set.
            if (!Agent.m_bSelectMove)
            {
                Agent.m_BeginDrag = false;
            }
        }

        //物体移动时，检测下方是否存在碰撞物，有的话不会下落
        private void CheckObjectBelowPlane()
        {
            // Casts as DetectStickOfHeight does and, when a surface is found, raises the object's
            // y to at least the hit's y plus KeeyDistance; it never lowers it. Example: a hit at y
            // 0 with KeeyDistance 0.5 moves an object at y 0.2 up to 0.5.
            Vector3 dir1, dir2;
            if (PlaneType.PLANEXZ == planeType)
            {
                dir1 = Vector3.down;
                dir2 = Vector3.up;
            }
            else if (PlaneType.PLANEXY == planeType)
            {
                dir1 = Vector3.forward;
                dir2 = Vector3.back;
            }
            else
            {
                dir1 = Vector3.right;
                dir2 = Vector3.left;
            }
            if (Physics.Raycast(Agent.gameobject.transform.position - dir1 * 10, dir1, out hit, _RaycastDistance, Agent.RayLayerMask) ||
                Physics.Raycast(Agent.gameobject.transform.position - dir2 * 10, dir2, out hit, _RaycastDistance, Agent.RayLayerMask))
            {
                Vector3 position = Agent.gameobject.transform.position;
                if (position.y < hit.point.y + Agent.KeeyDistance)
                {
                    position.y = hit.point.y + Agent.KeeyDistance;
                    Agent.gameobject.transform.position = position;
                }

            }
        }

        //begin
        protected void OnDragBeginRaise(SRVLCustomEventData eventData)
        {
            // The shared callback info object is reset before each use, so fields from a previous
            // event do not carry into this one.
            Agent.M_cCallBackInfo.Reset();
            this.customButton = eventData.customButton;
            Agent.M_cCallBackInfo.m_strType = InteractiveType.DragStart;
            Agent.M_cCallBackInfo.m_v2ScreenPosition = eventData.position;
            CallBackInvoke(customButton, Agent.M_cCallBackInfo);
        }

        //器皿拖动就是手柄button：mastercontrol0,需要反馈到内容物的交互中的拖动，
        //所以这里对于button是mastercontrol0时候需要传会内容物交互的按钮标识
        private void OnDragMoveRaise(string eventButton, Vector3 position, Vector2 screenPos)
        {
            Agent.M_cCallBackInfo.Reset();
            Agent.M_cCallBackInfo.m_v3WorldPosition = position;
            // Click-toggled moves are reported under the "Always" key instead of the event button.
            customButton = Agent.m_nMoveType == DragMoveType.Normal ? eventButton : "Always";
            Agent.M_cCallBackInfo.m_strType = InteractiveType.DragMove;
            Agent.M_cCallBackInfo.m_v2ScreenPosition = screenPos;
            CallBackInvoke(customButton, Agent.M_cCallBackInfo);
        }
        //end
        private void OnDragEndRaise(SRVLCustomEventData eventData)
        {
            Agent.M_cCallBackInfo.Reset();
            this.customButton = eventData.customButton;
            Agent.M_cCallBackInfo.m_strType = InteractiveType.DragEnd;
            Agent.M_cCallBackInfo.m_v2ScreenPosition = eventData.position;
            CallBackInvoke(customButton, Agent.M_cCallBackInfo);
        }

        //PS：拖动交互与点击交互不同，只对操作进行回馈
        public void CallBackInvoke(string key, SRInteractiveData info)
        {
            // Dispatches only for registered keys; an unregistered key invokes neither the per-key
            // handler nor M_InteractiveAction. The object, path and parameter are filled in first.
            // A null handler for a registered key is skipped, but M_InteractiveAction still runs.
            if (Agent.DicInteractiveInfo.ContainsKey(key))
            {
                info.m_goInteractiveObj = Agent.gameobject;
                info.m_strPath = Agent.objPath;
                info.m_strParam = Agent.strParam;
                Agent.DicInteractiveInfo[key]?.Invoke(info);
                Agent.M_InteractiveAction?.Invoke(info);
            }
        }



        /// <summary>
        /// Parameterless hook, empty here. SRDragMouseManipulate overrides it to follow the pointer
        /// while select-move is on.
        /// </summary>
        public virtual void Move()
        {

        }
    }
}
