/*
 * Declares the drag performance: its ray, layer, offset, trigger and scale settings, the drag area
 * and grid, the drag mode and follow move, and the mouse pointer, touch, combined-drag and
 * per-frame update handlers it must implement.
 */
using System.Collections.Generic;
using UnityEngine;
using SRDevice.VLEventSystems;
using SRInputEventSystemLib;
using SRInputPerformanceLib;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// Drags an object on a plane or a grid, follows the pointer, and lifts it by combined touch.
    /// </summary>
    public interface ISRDragGridMoveComponent : ISRPerformance, ISREventUpdateHandler,
        ISRVLBeginDragHandler, ISRVLDragHandler, ISRVLEndDragHandler, ISRVLPointerDownHandler, ISRVLPointerClickHandler,
        ISRTouchDownHandler, ISRTouchBeginDragHandler, ISRTouchDragHandler, ISRTouchEndDragHandler,
        ISRCombineDragBegin, ISRCombineDragMove, ISRCombineDragEnd
    {
        bool BeginDrag { get; set; }

        int RayMaxDistance { get; set; }

        int RayLayerMask { get; set; }

        List<int> RayLayerMaskList { get; set; }

        int TerrainLayer { get; set; }

        bool IsKeepOriginalOffset { get; set; }

        float TriggerDistance { get; set; }

        float DeltaScale { get; set; }

        bool EnableEventCtrl { get; set; }

        float KeeyDistance { get; set; }

        VerticalPlaneType VerticalPlaneDir { get; set; }

        /// <summary>
        /// GridDrag and PlaneGridSize are optional; Program calls this once with grid true and cell
        /// (1, 1), then again without them to go back to plane dragging.
        /// </summary>
        void SetDragInfo(Vector2 center, Vector2 size, Vector2 objectsize, bool GridDrag = false, Vector2 PlaneGridSize = default(Vector2));

        void SetTouchCombineMoveEnabled(bool enabled);

        void SetDragMoveType(DragMoveType type);

        void BeginFollowMove();

        void EndFollowMove();

        /// <summary>
        /// The single-layer and list overloads both add to the layers that RemoRayLayerMask and
        /// ClearRayLayerMaskList take away.
        /// </summary>
        void AddRayLayerMask(int layer);

        void AddRayLayerMask(List<int> layers);

        void RemoRayLayerMask(int layer);

        void ClearRayLayerMaskList();
    }
}
