/*
 * Checks a vision-range performance on a box. Enter and exit events reach each registered callback
 * with the type, the enter flag, the distance and the object. The tests also cover disabling,
 * turning off once-more delivery across frame numbers, and passing renderers and district bounds
 * to the raycast facade's renderer manager, which are removed again on delete.
 */
using System.Collections.Generic;
using Example;
using SRDevice.VLEventSystems;
using SRInputDeviceLib;
using SRInputInteractiveLib;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class VisionRangeTests : SceneTest
    {
        [Fact]
        public void EnterAndExitReachEveryCallbackInsideTheRange()
        {
            var box = Host.Box("Statue", new Vector3(0, 0.5f, 0), Vector3.one);
            var vision = factory.CreatePerformance<ISRVisionRangeComponent>(box, "Scene/Statue", out _);
            var calls = new List<string>();
            vision.SetCallBack("a", data => calls.Add($"a {data.m_strInteractiveType} {data.m_bEnter} {data.m_distance}"));
            vision.SetCallBack("b", data => calls.Add($"b {data.m_strInteractiveType} {data.m_goInteractiveObj.name}"));
            vision.SetVisionRangeDistance(10);
            // Each event carries only a frame count and a hit distance.
            void Enter(int frame, float distance) => ((ISRVisionRangeEnterHandler)vision).OnVisionRangeEnter(new SRVLCustomEventData { eventFrameCount = frame, pointerCurrentRaycast = { distance = distance } });
            void Exit(int frame, float distance) => ((ISRVisionRangeExitHandler)vision).OnVisionRangeExit(new SRVLCustomEventData { eventFrameCount = frame, pointerCurrentRaycast = { distance = distance } });

            Enter(1, 4);
            // At 12 the enter is beyond the range of 10 and reaches no callback.
            Enter(2, 12);
            Exit(3, 5);
            // Callbacks run in the order they were set, a before b; an exit reports distance 0 and
            // false.
            Assert.Equal(new[] { "a RangeEnter True 4", "b RangeEnter Statue", "a RangeExit False 0", "b RangeExit Statue" }, calls);

            calls.Clear();
            vision.Enable(false);
            Enter(4, 4);
            Assert.Empty(calls);

            vision.Enable(true);
            // With once-more off, only one of the two exits gets through, giving exactly one enter
            // and one exit.
            vision.SetCallBackOnceMore(false);
            Enter(5, 4);
            Exit(5, 4);
            Exit(6, 4);
            Assert.Equal(new[] { "a RangeEnter True 4", "b RangeEnter Statue", "a RangeExit False 0", "b RangeExit Statue" }, calls);

            calls.Clear();
            Enter(7, 4);
            // An exit at 12, beyond the range, is still reported, unlike the enter at 12 earlier.
            Exit(8, 12);
            Assert.Equal(new[] { "a RangeEnter True 4", "b RangeEnter Statue", "a RangeExit False 0", "b RangeExit Statue" }, calls);
        }

        [Fact]
        public void RenderersAndBoundsReachTheManagerAndLeaveOnDelete()
        {
            var box = Host.Box("Statue", new Vector3(0, 0.5f, 0), Vector3.one);
            var vision = factory.CreatePerformance<ISRVisionRangeComponent>(box, "Scene/Statue", out int id);
            var manager = SRRaycastFacade.RendererManager;
            Renderer first = new Renderer(), second = new Renderer();

            vision.AddRenderer(first);
            vision.AddRenderer(second);
            // Removing returns true, and only that renderer leaves the manager.
            Assert.True(vision.RemoveRenderer(second));
            Assert.Contains(first, manager.Renderers);
            Assert.DoesNotContain(second, manager.Renderers);

            vision.AddDistrictBound(box, new Bounds(Vector3.zero, Vector3.one));
            // The manager keys bounds by object, and removing them drops the key.
            Assert.True(manager.Bounds.ContainsKey(box));
            vision.RemoveDistrictBound(box);
            Assert.False(manager.Bounds.ContainsKey(box));

            Assert.True(factory.DelPerformance<ISRVisionRangeComponent>(id));
            // Deleting the performance also takes its remaining renderer out of the manager.
            Assert.DoesNotContain(first, manager.Renderers);
        }
    }
}
