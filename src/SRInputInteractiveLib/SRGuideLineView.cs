using System;
using System.Collections.Generic;
using System.ComponentModel;
using UnityEngine;
using UnityEngine.EventSystems;
using SRInteractiveBaseLib;

namespace SRInputInteractiveLib
{
    /// <summary>
    /// 引导线绘制器: each frame casts the guide line of its view model from GamePadObj, draws it and
    /// writes the first hit back to the view model.
    /// </summary>
    [Register(typeof(ISRGuideLineView), "GuideLineView")]
    public class SRGuideLineView : ISRGuideLineView
    {
        /// <summary>
        /// Length of the straight line, in world units.
        /// </summary>
        private const float MaxDistance = 1000;

        /// <summary>
        /// The most segments the curve is stepped in.
        /// </summary>
        private const int MaxSegments = 1000;

        private SRGuideLineViewModel viewModel;

        private readonly Dictionary<SRRaySegmentGeneratorMode, List<SRRaycastMethodMode>> raycastMethod = new Dictionary<SRRaySegmentGeneratorMode, List<SRRaycastMethodMode>>();

        public void SetViewModel(SRGuideLineViewModel model)
        {
            viewModel = model;
            raycastMethod.Clear();
            foreach (var pair in model.RaycastMethod)
            {
                raycastMethod[pair.Key] = new List<SRRaycastMethodMode>(pair.Value);
            }
            DataBinding.Bind(model, OnViewModelChanged);
            model.UpdateCallback = Cast;
        }

        public void RemoveViewModel()
        {
            viewModel.UpdateCallback = null;
            viewModel = null;
        }

        /// <summary>
        /// Follows the edits of the view model's raycast methods, after those it took on binding,
        /// through their End signals.
        /// </summary>
        private void OnViewModelChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender != viewModel || e.PropertyName != nameof(SRGuideLineViewModel.DicMethodType))
            {
                return;
            }
            var mode = viewModel.CurrentMode;
            switch (viewModel.DicMethodType)
            {
                case DicAddRemoveType.AddRaycastMethodEnd:
                    if (!raycastMethod.ContainsKey(mode))
                    {
                        raycastMethod[mode] = new List<SRRaycastMethodMode>();
                    }
                    raycastMethod[mode].Add(CurrentMethod());
                    break;
                case DicAddRemoveType.RemoveRaycastMethodEnd:
                    if (raycastMethod.ContainsKey(mode))
                    {
                        raycastMethod[mode].Remove(CurrentMethod());
                    }
                    break;
                case DicAddRemoveType.RemoveModelMethodEnd:
                    raycastMethod.Remove(mode);
                    break;
                case DicAddRemoveType.RemoveAll:
                    raycastMethod.Clear();
                    break;
            }
        }

        private SRRaycastMethodMode CurrentMethod()
        {
            return (SRRaycastMethodMode)Enum.Parse(typeof(SRRaycastMethodMode), viewModel.CurrentMethod);
        }

        /// <summary>
        /// A straight line is one segment along GamePadObj's forward; a curve starts there at
        /// Velocity and bends under Gravity, a segment of SegmentLength at a time, up to the first hit.
        /// </summary>
        private void Cast()
        {
            GameObject pad = viewModel.GamePadObj;
            if (!viewModel.RaycastEnable || pad == null)
            {
                viewModel.FirstHitPoint = null;
                viewModel.ResultCast = default(RaycastResult);
                return;
            }
            bool physics = raycastMethod.ContainsKey(viewModel.RaycastMode) && raycastMethod[viewModel.RaycastMode].Contains(SRRaycastMethodMode.Physics);
            bool straight = viewModel.RaycastMode == SRRaySegmentGeneratorMode.StraightLine;
            var points = new List<Vector3> { pad.transform.position };
            Vector3 velocity = pad.transform.forward * viewModel.Velocity;
            float travelled = 0;
            RaycastHit hit = default(RaycastHit);
            bool bHit = false;
            for (int i = 0; i < (straight ? 1 : MaxSegments) && !bHit; i++)
            {
                Vector3 start = points[points.Count - 1];
                Vector3 step = straight ? pad.transform.forward * MaxDistance : velocity.normalized * viewModel.SegmentLength;
                if (!straight)
                {
                    velocity += viewModel.Gravity * (viewModel.SegmentLength / velocity.magnitude);
                }
                bHit = physics && Physics.Raycast(start, step, out hit, step.magnitude, viewModel.LayMask);
                points.Add(bHit ? hit.point : start + step);
                travelled += bHit ? hit.distance : step.magnitude;
            }

            if (viewModel.LineEnable && !(bHit && viewModel.LineShowOnHit))
            {
                Color color = bHit && (viewModel.BarrierLineMask & (1 << hit.collider.gameObject.layer)) != 0 ? viewModel.BarrierLineColor : viewModel.LineColor;
                for (int i = 1; i < points.Count; i++)
                {
                    Debug.DrawLine(points[i - 1], points[i], color);
                }
            }

            viewModel.FirstHitPoint = bHit ? hit.point : (Vector3?)null;
            viewModel.ResultCast = bHit ? new RaycastResult { gameObject = hit.collider.gameObject, worldPosition = hit.point, distance = travelled } : default(RaycastResult);
        }
    }
}
