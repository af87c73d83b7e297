/*
 * Checks that the performance factory creates a drag performance for a scene box, finds it again
 * by that object or by the id it hands out, deletes it, and turns a platform string into
 * manipulator keys. A second test checks that a drag agent's callback fires only under the key it
 * was registered with, and stops firing once that key is removed.
 */
using System.Linq;
using Example;
using SRInputInteractiveLib;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class FactoryTests : SceneTest
    {
        [Fact]
        public void CreatesFindsAndDeletesWithThePlatformsManipulators()
        {
            var box = Host.Box("Box", new Vector3(0, 0.5f, 0), Vector3.one);
            var drag = factory.CreatePerformance<ISRDragGridMoveComponent>(box, "Scene/Box", out int id);

            // With no platform string the agent gets Gesture, Mouse and Touch manipulators; the
            // keys are sorted so that only the set is compared.
            Assert.Equal(new[] { "Gesture", "Mouse", "Touch" }, ((SRPerformanceDragAgent)drag).manipulates.Keys.OrderBy(k => k));
            Assert.Same(drag, factory.GetPerformance<ISRDragGridMoveComponent>(box));
            Assert.Same(drag, factory.GetPerformance<ISRDragGridMoveComponent>(id));
            // Lookup by id is typed, so the same id asked for under another interface returns
            // null.
            Assert.Null(factory.GetPerformance<ISRTargetObjectRotate>(id));
            Assert.True(factory.DelPerformance<ISRDragGridMoveComponent>(box));
            // The delete by object already removed the entry, so a second delete by its id returns
            // false; both keys name one entry.
            Assert.False(factory.DelPerformance<ISRDragGridMoveComponent>(id));
            Assert.Null(factory.GetPerformance<ISRDragGridMoveComponent>(box));

            // Platforms split on either semicolon; a name with no entry stands for itself.
            var touch = factory.CreatePerformance<ISRDragGridMoveComponent>(box, "Scene/Box", "Touch；VR;Gesture", out int second);
            // Of the three names only Touch and Gesture become keys, and they stay in the order
            // given.
            Assert.Equal(new[] { "Touch", "Gesture" }, ((SRPerformanceDragAgent)touch).manipulates.Keys);
            // A later creation on the same object and path still gets a new id.
            Assert.NotEqual(id, second);
        }

        [Fact]
        public void CallbackIsReachedThroughItsKeyUntilRemoved()
        {
            var box = Host.Box("Box", new Vector3(0, 0.5f, 0), Vector3.one);
            var agent = (SRPerformanceDragAgent)factory.CreatePerformance<ISRDragGridMoveComponent>(box, "Scene/Box", out _);
            GameObject reached = null;
            agent.SetCallBack("key", data => reached = data.m_goInteractiveObj);

            // A key that was never set reaches no callback and throws nothing.
            agent.CallBackInvoke("other", new SRInteractiveData());
            Assert.Null(reached);
            agent.CallBackInvoke("key", new SRInteractiveData());
            // The data passed in is empty, so the agent itself puts its object into
            // m_goInteractiveObj before calling back.
            Assert.Same(box, reached);

            reached = null;
            agent.RemoveCallBack("key");
            agent.CallBackInvoke("key", new SRInteractiveData());
            Assert.Null(reached);
        }
    }
}
