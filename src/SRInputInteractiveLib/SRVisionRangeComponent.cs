/*
 * Reports when the pointer's current raycast enters or leaves a vision range, and registers the
 * renderers and bounds that the raycast system checks. Enter and exit callbacks go to every
 * handler in the component's callback dictionary. They are filtered by an enable switch, a maximum
 * distance, and an optional once-per-frame rule shared by both events. bEntered links the two
 * events, so an exit that closes a reported enter is sent even beyond the range. Renderers added
 * here are tracked and unregistered on Destroy, while bounds are not tracked.
 */
using Autofac;
using SRInputDeviceLib;
using SRInputPerformanceLib;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using SRDevice.VLEventSystems;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// 视野范围交互组件
    /// </summary>
    [RegisterAttribute(Singleton = false)]
    internal class SRVisionRangeComponent : SRInteractiveComponent
        , ISRVisionRangeComponent, ISRVisionRangeEnterHandler, ISRVisionRangeExitHandler
    {
        /// <summary>
        /// Frame count of the last enter or exit handled; it is shared, so with callBackOnceMore
        /// off an exit in the same event frame as an enter is dropped.
        /// </summary>
        private float eventFrameCount = 0;

        public void OnVisionRangeEnter(SRVLCustomEventData eventData)
        {
            if (eventData == null || !bEnable)
                return;
            if (eventFrameCount == eventData.eventFrameCount && (!callBackOnceMore))
                return;
            this.eventFrameCount = eventData.eventFrameCount;
            // The hit must be strictly closer than the set distance; with the default
            // float.MaxValue any finite hit distance passes.
            if (distance > eventData.pointerCurrentRaycast.distance)
            {
                m_cCallBackInfo.Reset();
                m_cCallBackInfo.m_strInteractiveType = InteractiveType.RangeEnter;
                m_cCallBackInfo.m_bEnter = true;
                m_cCallBackInfo.m_goInteractiveObj = this.gameobject;
                m_cCallBackInfo.m_strPath = objPath;
                m_cCallBackInfo.m_strParam = strParam;
                m_cCallBackInfo.m_distance = eventData.pointerCurrentRaycast.distance;
                bEntered = true;
                foreach (var item in _dicInteractiveInfo)
                {
                    // Null callbacks are skipped; every other registered callback gets the same
                    // reused data object.
                    item.Value?.Invoke(m_cCallBackInfo);
                }
            }
        }

        public void OnVisionRangeExit(SRVLCustomEventData eventData)
        {
            if (eventData == null || !bEnable)
                return;
            if (eventFrameCount == eventData.eventFrameCount && (!callBackOnceMore))
                return;
            this.eventFrameCount = eventData.eventFrameCount;
            // Exit is also filtered by the current hit distance, so an exit reported beyond the
            // range sends no callback, unless it closes an enter that was sent.
            if (bEntered || distance > eventData.pointerCurrentRaycast.distance)
            {
                bEntered = false;
                m_cCallBackInfo.Reset();
                m_cCallBackInfo.m_strInteractiveType = InteractiveType.RangeExit;
                m_cCallBackInfo.m_bEnter = false;
                m_cCallBackInfo.m_goInteractiveObj = this.gameobject;
                m_cCallBackInfo.m_strPath = objPath;
                m_cCallBackInfo.m_strParam = strParam;
                foreach (var item in _dicInteractiveInfo)
                {
                    item.Value?.Invoke(m_cCallBackInfo);
                }
            }
        }
        public override void Init()
        {

        }


        private bool bEnable = true;
        private bool bEntered = false;
        /// <summary>
        /// 开启或关闭交互
        /// </summary>
        /// <param name="enable">当为true时表示开启交互,当为false时表示关闭交互</param>
        public void Enable(bool enable)
        {
            // Disabling stops both callbacks but keeps bEntered, so after re-enabling an exit can
            // still be sent for an earlier enter.
            bEnable = enable;
        }

        private float distance = float.MaxValue;
        public void SetVisionRangeDistance(float dis)
        {
            distance = dis;
        }

        /// <summary>
        /// True by default, allowing several enter or exit callbacks in the same event frame; false
        /// keeps only the first.
        /// </summary>
        private bool callBackOnceMore = true;
        public void SetCallBackOnceMore(bool able)
        {
            callBackOnceMore = able;
        }

        public override void Destroy()
        {
            base.Destroy();
            // Only renderers recorded in rendererList are unregistered; bounds from
            // AddDistrictBound stay registered unless removed.
            for(int i = 0;i < rendererList.Count; i++)
            {
                SRRaycastFacade.RendererManager.RemoveRendererObj(rendererList[i]);
            }
        }
        List<Renderer> rendererList = new List<Renderer>();
        public void AddRenderer(Renderer renderer)
        {
            if (renderer != null)
            {
                // The manager is called on every add, but the list keeps one entry per renderer.
                SRRaycastFacade.RendererManager.AddRendererObject(renderer);
                if(!rendererList.Contains(renderer))
                rendererList.Add(renderer);
            }
        }

        public bool RemoveRenderer(Renderer renderer)
        {
            if (renderer != null)
            {
                SRRaycastFacade.RendererManager.RemoveRendererObj(renderer);
                rendererList.Remove(renderer);
                // Returns true for any non-null renderer, whether or not it was added here.
                return true;
            }
            return false;
        }

        public void AddDistrictBound(GameObject obj, Bounds bound)
        {
            if (obj != null)
            {
                SRRaycastFacade.RendererManager.AddBoundObject(obj, bound);
            }
        }

        public void RemoveDistrictBound(GameObject obj)
        {
            if (obj != null)
            {
                SRRaycastFacade.RendererManager.RemoveBoundObject(obj);
            }
        }
    }
}
