// Stand-in for the device SDK (SRDevice.VLEventSystems, SRInputDeviceLib, SRInputEventSystemLib):
// only what this project calls. The host plays the device: it fills the event data, calls the
// handlers, sets the pointer and the main input, and ticks the frame loop once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SRDevice.VLEventSystems
{
    public class SRVLCustomEventData
    {
        public string customButton;
        public Vector2 position;
        public Vector2 delta;
        public Vector2 scrollDelta;
        public int eventFrameCount;
        public RaycastResult pointerCurrentRaycast;

        /// <summary>Whether the device's raycast found an object.</summary>
        public bool IsRaycastSelectObject() => pointerCurrentRaycast.gameObject != null;
    }

    public interface ISRVLBeginDragHandler { void OnBeginDrag(SRVLCustomEventData eventData); }
    public interface ISRVLDragHandler { void OnDrag(SRVLCustomEventData eventData); }
    public interface ISRVLEndDragHandler { void OnEndDrag(SRVLCustomEventData eventData); }
    public interface ISRVLPointerDownHandler { void OnPointerDown(SRVLCustomEventData eventData); }
    public interface ISRVLPointerClickHandler { void OnPointerClick(SRVLCustomEventData eventData); }
    public interface ISRVLScrollHandler { void OnScroll(SRVLCustomEventData eventData); }
    public interface ISRTouchDownHandler { void OnTouchDown(SRVLCustomEventData eventData); }
    public interface ISRTouchBeginDragHandler { void OnTouchBeginDrag(SRVLCustomEventData eventData); }
    public interface ISRTouchDragHandler { void OnTouchDrag(SRVLCustomEventData eventData); }
    public interface ISRTouchEndDragHandler { void OnTouchEndDrag(SRVLCustomEventData eventData); }
    public interface ISRCombineDragBegin { void OnCombineDragBegin(SRVLCustomEventData eventData); }
    public interface ISRCombineDragMove { void OnCombineDragMove(SRVLCustomEventData eventData); }
    public interface ISRCombineDragEnd { void OnCombineDragEnd(SRVLCustomEventData eventData); }
    public interface ISRTwoFingerDragBegin { void OnTwoFingerDragBegin(SRVLCustomEventData eventData); }
    public interface ISRTwoFingerDragMove { void OnTwoFingerDragMove(SRVLCustomEventData eventData); }
    public interface ISRTwoFingerDragEnd { void OnTwoFingerDragEnd(SRVLCustomEventData eventData); }
    public interface ISRVisionRangeEnterHandler { void OnVisionRangeEnter(SRVLCustomEventData eventData); }
    public interface ISRVisionRangeExitHandler { void OnVisionRangeExit(SRVLCustomEventData eventData); }
}

namespace SRInputDeviceLib
{
    public interface ISRDeviceMainInput
    {
        Camera CameraComponent { get; }
        GameObject CameraGameObject { get; }
    }

    /// <summary>The main input of a plain camera.</summary>
    public class SRCameraMainInput : ISRDeviceMainInput
    {
        public SRCameraMainInput(Camera camera) { CameraComponent = camera; }
        public Camera CameraComponent { get; }
        public GameObject CameraGameObject => CameraComponent.gameObject;
    }

    public static class SRVLInputManager
    {
        public static ISRDeviceMainInput deviceMainInput;
        /// <summary>The pointer on the screen, null while there is none.</summary>
        public static Vector3? ScreenPointPosition;
    }

    /// <summary>Keeps the renderers and district bounds that the vision range is made of.</summary>
    public class SRRendererManager
    {
        public List<Renderer> Renderers { get; } = new List<Renderer>();
        public Dictionary<GameObject, Bounds> Bounds { get; } = new Dictionary<GameObject, Bounds>();
        public void AddRendererObject(Renderer renderer) => Renderers.Add(renderer);
        public void RemoveRendererObj(Renderer renderer) => Renderers.Remove(renderer);
        public void AddBoundObject(GameObject obj, Bounds bound) => Bounds[obj] = bound;
        public void RemoveBoundObject(GameObject obj) => Bounds.Remove(obj);
    }

    public static class SRRaycastFacade
    {
        public static SRRendererManager RendererManager { get; } = new SRRendererManager();
    }
}

namespace SRInputEventSystemLib
{
    public interface ISREventObject
    {
        GameObject gameObject { get; }
    }

    /// <summary>The event object through which the device reaches a GameObject.</summary>
    public class SREventObject : ISREventObject
    {
        public SREventObject(GameObject gameObject) { this.gameObject = gameObject; }
        public GameObject gameObject { get; }
    }

    public enum SRUpdateAreas
    {
        SREvent
    }

    public interface ISREventUpdateHandler
    {
        void OnUpdate();
    }

    /// <summary>The frame loop: Tick calls OnUpdate of every joined handler, whatever its area.</summary>
    public static class SRUpdateLoop
    {
        private static readonly List<ISREventUpdateHandler> handlers = new List<ISREventUpdateHandler>();

        public static void Join(ISREventUpdateHandler handler, int area)
        {
            if (!handlers.Contains(handler)) handlers.Add(handler);
        }

        public static void Leave(ISREventUpdateHandler handler) => handlers.Remove(handler);

        public static void Tick()
        {
            foreach (var handler in handlers.ToArray()) handler.OnUpdate();
        }
    }
}
