/*
 * Touch drag variant, marked with the Register attribute for ISRDragManipulate and "Touch". Its
 * OnBeginDrag repeats the base planar gate and, on success, sets m_BeginDrag and raises DragStart;
 * down, drag and end use the base handlers. The touch interface methods are empty.
 */
using SRDevice.VLEventSystems;
using SRInputPerformanceLib;
using Autofac;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// 拖动行为控制类
    /// </summary>
    [Register(typeof(ISRDragManipulate), "Touch")]
    public class SRDragTouchManipulate : DragManipulateBase, ISRTouchBeginDragHandler, ISRTouchDragHandler,
            ISRTouchEndDragHandler, ISRTouchDownHandler
    {

        /// <summary>
        /// Each failed check clears m_BeginDrag, so a later OnDrag or OnEndDrag is ignored by the
        /// base handlers.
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
                    // An ignored collider ends here with m_BeginDrag unchanged and no DragStart.
                    return;
                }
            }

            // Set before DragStart is raised, so the base move and end handlers accept the events
            // that follow.
            Agent.m_BeginDrag = true;
            base.OnBeginDrag(eventData);
        }
        public void OnTouchBeginDrag(SRVLCustomEventData eventData)
        {
        }

        public void OnTouchDown(SRVLCustomEventData eventData)
        {
        }

        public void OnTouchDrag(SRVLCustomEventData eventData)
        {
        }

        public void OnTouchEndDrag(SRVLCustomEventData eventData)
        {
        }
    }
}
