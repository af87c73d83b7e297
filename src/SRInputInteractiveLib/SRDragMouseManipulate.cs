/*
 * Mouse drag variant, marked with the Register attribute for ISRDragManipulate and "Mouse". Its
 * OnBeginDrag repeats the base planar gate, sets m_BeginDrag and then raises DragStart; drag and
 * end use the base handlers. Move() follows the pointer during click-toggled moves. The click,
 * down and update interface methods are empty.
 */
using SRDevice.VLEventSystems;
using SRInputDeviceLib;
using SRInputEventSystemLib;
using SRInputPerformanceLib;
using Autofac;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// 拖动控制基类（Mouse交互对象拖动控制版本
    /// </summary>
    [Register(typeof(ISRDragManipulate), "Mouse")]
    public class SRDragMouseManipulate :DragManipulateBase, ISRVLBeginDragHandler, ISRVLDragHandler, ISRVLEndDragHandler,
            ISRVLPointerDownHandler, ISRVLPointerClickHandler, ISREventUpdateHandler
    {
       

        /// <summary>
        /// Runs the same checks as OnDragBeginHandler, but on success sets m_BeginDrag true, which
        /// the base move and end handlers require.
        /// </summary>
        public override void OnBeginDrag(SRVLCustomEventData eventData)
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
            if (Agent.GetIgnoreObjectCount() != 0)
            {
                if (Agent.GetIgnoreObject(Agent.m_objcurrentDragCollider))
                {
                    // An ignored collider returns here without DragStart and without changing
                    // m_BeginDrag.
                    return;
                }
            }

            Agent.m_BeginDrag = true;

            base.OnBeginDrag(eventData);

            
        }

        public void OnPointerClick(SRVLCustomEventData eventData)
        {
        }

        public void OnPointerDown(SRVLCustomEventData eventData)
        {
        }

        public void OnUpdate()
        {
        }

        /// <summary>
        /// While m_bSelectMove is on, each call moves the object to
        /// SRVLInputManager.ScreenPointPosition. The button key is empty, and OnDragMoveRaise
        /// reports under "Always" when the move type is not Normal.
        /// </summary>
        public override void Move()
        {
            
            base.Move();
            if (Agent.m_bSelectMove)
            {
                Move(SRVLInputManager.ScreenPointPosition.Value);
            }
        }
    }
}
