/*
 * Checks a guide line performance placed on a pointer five units in front of a box. After each
 * update-loop tick the first raycast hit is read back, and each change is checked for whether it
 * clears that hit: the view, the enable flag, removing the method, the model, or all methods. The
 * tests then switch to a curved ray that lands on the ground, check that deleting the performance
 * unbinds its view model, and check the colour of each drawn segment. Dispose deletes the
 * performance before the shared scene clear.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Example;
using SRInputEventSystemLib;
using SRInputInteractiveLib;
using SRInteractiveBaseLib;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class GuideLineTests : SceneTest
    {
        /// <summary>
        /// The box is centred at height 1 with unit size, so its near face lies at z = -0.5.
        /// </summary>
        private readonly GameObject box = Host.Box("Target", new Vector3(0, 1, 0), Vector3.one);
        private readonly ISRGuideLineViewComponent guide;
        private readonly int id;

        public GuideLineTests()
        {
            var pointer = new GameObject("Pointer");
            // The pointer is at the box's height and 5 units back, so the straight ray meets the
            // face at z = -0.5 after 4.5 units.
            pointer.transform.position = new Vector3(0, 1, -5);
            guide = factory.CreatePerformance<ISRGuideLineViewComponent>(pointer, "Scene/Pointer", out id);
            guide.AddRaycastMethod("StraightLine", "Physics");
        }

        [Fact]
        public void TheRaysHitIsReadBackUntilItsMethodGoes()
        {
            // Raycasts are only taken on a tick, so every change below needs a tick before the hit
            // is read.
            SRUpdateLoop.Tick();
            Assert.Equal(new Vector3(0, 1, -0.5f), guide.GetFirstHitPoint());
            Assert.Same(box, guide.GetFirstResult().gameObject);
            Assert.Equal(4.5f, guide.GetFirstResult().distance, 3);

            // Setting a view leaves the hit unchanged.
            guide.SetView("GuideLineView");
            SRUpdateLoop.Tick();
            Assert.Equal(new Vector3(0, 1, -0.5f), guide.GetFirstHitPoint());

            guide.SetRaycastEnable(false);
            SRUpdateLoop.Tick();
            // With raycasting off, the next tick clears the hit instead of keeping the last one.
            Assert.Null(guide.GetFirstHitPoint());
            // Raycasting is turned back on so that each later step tests only one removal path.
            guide.SetRaycastEnable(true);

            guide.RemoveRaycastMethod("StraightLine", "Physics");
            SRUpdateLoop.Tick();
            Assert.Null(guide.GetFirstHitPoint());

            // The method is added again before each removal, so each way of removing it is checked
            // by itself.
            guide.AddRaycastMethod("StraightLine", "Physics");
            guide.RemoveModelMethod("StraightLine");
            SRUpdateLoop.Tick();
            Assert.Null(guide.GetFirstHitPoint());

            guide.AddRaycastMethod("StraightLine", "Physics");
            guide.RemoveAllMethod();
            SRUpdateLoop.Tick();
            Assert.Null(guide.GetFirstHitPoint());

            // Both the mode and a matching curve method are needed; the curve comes down on the
            // ground at y = 0, short of the box.
            guide.SetRaycastMode("CurveLine");
            guide.AddRaycastMethod("CurveLine", "Physics");
            SRUpdateLoop.Tick();
            Assert.Equal("Ground", guide.GetFirstResult().gameObject.name);
            Assert.Equal(0, guide.GetFirstHitPoint().Value.y, 3);
            Assert.InRange(guide.GetFirstHitPoint().Value.z, -0.86f, -0.66f);
        }

        [Fact]
        public void DeletingThePerformanceUnbindsTheView()
        {
            var viewModel = ((SRGuideLineViewComponent)guide).ViewModel;
            int changes = 0;
            // Counts every change notification the view model sends to this binding.
            DataBinding.Bind(viewModel, (sender, e) => changes++);

            Assert.True(factory.DelPerformance<ISRGuideLineViewComponent>(id));

            // Deleting clears the update callback, so a later property change reaches no bound
            // handler.
            Assert.Null(viewModel.UpdateCallback);
            int before = changes;
            viewModel.LineEnable = false;
            Assert.Equal(before, changes);
        }

        [Fact]
        public void SegmentsAreDrawnInTheColourTheirHitCalls()
        {
            var colours = new List<Color>();
            void Drawn(Vector3 start, Vector3 end, Color colour) => colours.Add(colour);
            Debug.LineDrawn += Drawn;
            try
            {
                // Layer 9 leaves out the box and the ray misses; the box's own layer makes it hit.
                // The two ticks draw green and then red, in that order.
                guide.SetBarrierLayerMask(1 << 9);
                SRUpdateLoop.Tick();
                guide.SetBarrierLayerMask(1 << box.layer);
                SRUpdateLoop.Tick();
                Assert.Equal(new[] { Color.green, Color.red }, colours);

                colours.Clear();
                // With show-on-hit on, and then with the line turned off, neither tick draws a
                // segment.
                guide.SetShowLineOnHit(true);
                SRUpdateLoop.Tick();
                guide.SetShowLineOnHit(false);
                guide.SetShowLineEnable(false);
                SRUpdateLoop.Tick();
                Assert.Empty(colours);
            }
            finally
            {
                // Unsubscribing in finally keeps this handler from collecting draws in later
                // tests.
                Debug.LineDrawn -= Drawn;
            }
        }

        public override void Dispose()
        {
            // The result is ignored because a test may already have deleted the performance.
            factory.DelPerformance<ISRGuideLineViewComponent>(id);
            base.Dispose();
        }
    }
}
