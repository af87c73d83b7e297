/*
 * Declares the guide line performance: how it casts (mode, per-mode raycast methods, layers,
 * velocity, gravity, segment length, bounds), how the line looks, and getters that read back the
 * first hit, plus the view contract that binds a drawer to an SRGuideLineViewModel.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using SRInputEventSystemLib;
using SRInputPerformanceLib;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// Drives a pointer ray through a view and reads its hit back.
    /// </summary>
    public interface ISRGuideLineViewComponent : ISRPerformance, ISREventUpdateHandler
    {
        /// <summary>
        /// The string form names a view by key; SRGuideLineView is registered under
        /// "GuideLineView".
        /// </summary>
        void SetView(string view);

        void SetView(ISRGuideLineView view);

        void SetShowLineEnable(bool able);

        void SetRaycastMode(string type = "StraightLine");

        void SetSegmentLength(float length);

        void SetShowLineOnHit(bool bHit);

        /// <summary>
        /// Type names a mode such as "StraightLine" or "CurveLine" and method a raycast method such
        /// as "Physics"; SRGuideLineView parses the method with Enum.Parse, which throws on an
        /// unknown name.
        /// </summary>
        void AddRaycastMethod(string type, string method);

        void RemoveRaycastMethod(string type, string method);

        void RemoveModelMethod(string type);

        void RemoveAllMethod();

        void SetRaycastLayer(LayerMask layer, bool oppositeLayer);

        void SetRaycastVelocity(float velocity);

        void SetRaycastGravity(Vector3 gravity);

        SRRaySegmentGeneratorMode GetRaycastMode();

        /// <summary>
        /// Nullable because SRGuideLineView writes null when the cast is disabled or hits nothing.
        /// </summary>
        Nullable<Vector3> GetFirstHitPoint();

        Vector3 GetRaycastGravity();

        float GetRaycastVelocity();

        void SetBarrierLineColor(Color color);

        void SetBarrierLineColor(float r, float g, float b, float a);

        void SetBarrierLayerMask(LayerMask mask);

        RaycastResult GetFirstResult();

        void SetDefaultLineColor(Color color);

        void SetDefaultLineColor(float r, float g, float b, float a);

        void SetTargetLayerMask(LayerMask mask);

        void SetLineWidth(float width);

        void SetRaycastEnable(bool raycastEnable);

        void SetBoundSize(Vector3 center, Vector3 size);

        void SetPointInBoundLabel(bool able);
    }

    /// <summary>
    /// Draws the guide line of the view model it is bound to.
    /// </summary>
    public interface ISRGuideLineView
    {
        /// <summary>
        /// SRGuideLineView copies the model's current methods here, binds to its changes and sets
        /// itself as the model's update callback; RemoveViewModel clears that callback.
        /// </summary>
        void SetViewModel(SRGuideLineViewModel viewModel);

        void RemoveViewModel();
    }
}
