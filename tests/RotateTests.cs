/*
 * Checks the target-rotate agent on a unit box. Two-finger, combined and mouse drags and the
 * scroll wheel each turn the box, and the result is read from its forward or right vector. The
 * constructor puts the Y and Z turns in world space and registers a callback under
 * "mastercontrol0", which records the start, rotate and end steps. Every event built here carries
 * that same button name, so it reaches the callback.
 */
using System.Collections.Generic;
using Example;
using SRDevice.VLEventSystems;
using SRInputInteractiveLib;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class RotateTests : SceneTest
    {
        private readonly GameObject box = Host.Box("Wheel", new Vector3(0, 0.5f, 0), Vector3.one);
        private readonly SRTargetObjectRotateComponentAgent rotate;
        private readonly List<string> calls = new List<string>();

        public RotateTests()
        {
            rotate = (SRTargetObjectRotateComponentAgent)factory.CreatePerformance<ISRTargetObjectRotate>(box, "Scene/Wheel", out _);
            rotate.RotateSpaceModeY = RotateSpaceMode.World;
            rotate.RotateSpaceModeZ = RotateSpaceMode.World;
            rotate.SetCallBack("mastercontrol0", data => calls.Add(data.m_strType));
        }

        private static SRVLCustomEventData Delta(float x, float y)
        {
            // customButton matches the callback key set in the constructor.
            return new SRVLCustomEventData { customButton = "mastercontrol0", delta = new Vector2(x, y) };
        }

        private static void AssertNear(Vector3 expected, Vector3 actual)
        {
            // The tolerance is 1e-3 because the expected vectors are rounded to three places, such
            // as 0.866 for cos 30°.
            Assert.True(Vector3.Distance(expected, actual) < 1e-3f, actual.ToString());
        }

        /// <summary>
        /// Begin, move and end all get the same delta, and the box ends up turned only once.
        /// </summary>
        private void TwoFingerDrag(float x, float y)
        {
            rotate.OnTwoFingerDragBegin(Delta(x, y));
            rotate.OnTwoFingerDragMove(Delta(x, y));
            rotate.OnTwoFingerDragEnd(Delta(x, y));
        }

        [Fact]
        public void TwoFingerDragTurnsOnceByTheRatioAndCallsBack()
        {
            // With ratio 2, an x of 30 gives 60° about Y: forward becomes (-sin 60, 0, cos 60) =
            // (-0.866, 0, 0.5).
            rotate.SetConversionRatio(2);

            TwoFingerDrag(30, 5);

            AssertNear(new Vector3(-0.866f, 0, 0.5f), box.transform.forward);
            Assert.Equal(new[] { "StartRotate", "Rotate", "EndRotate" }, calls);
        }

        [Fact]
        public void LockedAxisFollowsTheFirstMoveAndDisabledTurnsStay()
        {
            // With the axis locked, only the larger delta counts: y 30 turns the box 30° about X
            // and the x of 2 is dropped.
            TwoFingerDrag(2, 30);
            AssertNear(new Vector3(0, -0.5f, 0.866f), box.transform.forward);

            box.transform.rotation = Quaternion.identity;
            rotate.EnableRotateY = false;
            // With Y disabled the same drag leaves the box unturned, so the flag gates the turn
            // that the y delta drove.
            TwoFingerDrag(2, 30);
            AssertNear(Vector3.forward, box.transform.forward);

            rotate.IsLockRotateAxis = false;
            // Unlocked, the x of 30 turns the box -30° about Y while the y part stays gated.
            TwoFingerDrag(30, 30);
            AssertNear(new Vector3(-0.5f, 0, 0.866f), box.transform.forward);
        }

        [Fact]
        public void CombinedDragRollsAboutZ()
        {
            rotate.OnCombineDragBegin(Delta(45, 0));
            rotate.OnCombineDragMove(Delta(45, 0));
            rotate.OnCombineDragEnd(Delta(45, 0));

            // An x of 45 in a combined drag rolls the box +45° about Z, taking right to (0.707,
            // 0.707, 0).
            AssertNear(new Vector3(0.707f, 0.707f, 0), box.transform.right);
            Assert.Equal(new[] { "StartRotate", "Rotate", "EndRotate" }, calls);
        }

        [Fact]
        public void MouseDragTurnsAndTheWheelRollsOnlyOverTheObject()
        {
            rotate.OnDrag(Delta(45, 0));
            // A mouse x of 45 turns the box -45° about Y, the same sign as the two-finger drag.
            AssertNear(new Vector3(-0.707f, 0, 0.707f), box.transform.forward);

            box.transform.rotation = Quaternion.identity;
            rotate.RotateSpaceModeX = RotateSpaceMode.World;
            // With X in world space, a y of 30 gives the same 30° about X as the two-finger drag.
            rotate.OnDrag(Delta(0, 30));
            AssertNear(new Vector3(0, -0.5f, 0.866f), box.transform.forward);

            box.transform.rotation = Quaternion.identity;
            var wheel = new SRVLCustomEventData { customButton = "mastercontrol0", scrollDelta = new Vector2(0, 9) };
            // The pointer sits 3 units to the side, off the box, so the scroll leaves right
            // unchanged.
            Input.mousePosition = Host.Camera.WorldToScreenPoint(new Vector3(3, 0, 0));
            rotate.OnScroll(wheel);
            AssertNear(Vector3.right, box.transform.right);

            Input.mousePosition = Host.Camera.WorldToScreenPoint(box.transform.position);
            rotate.OnScroll(wheel);
            // Over the box, a scroll of 9 turns it a quarter turn about Z, taking right to up.
            AssertNear(Vector3.up, box.transform.right);

            // A child box also counts as over the object, so the next scroll rolls another quarter
            // and right becomes left.
            var child = Host.Box("Spoke", new Vector3(2, 0.5f, 0), Vector3.one, box);
            Input.mousePosition = Host.Camera.WorldToScreenPoint(child.transform.position);
            rotate.OnScroll(wheel);
            AssertNear(Vector3.left, box.transform.right);

            rotate.OnDrag(Delta(45, 0));
            // Y is in world space, so after the half roll the 45 drag still gives the same forward
            // as before.
            AssertNear(new Vector3(-0.707f, 0, 0.707f), box.transform.forward);
        }
    }
}
