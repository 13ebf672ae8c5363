/*
 * Tests the input service's action binding and the camera setup. Cameras are built from config,
 * the runner is registered in a scene container, and the camera state machine moves between states
 * and forwards frames to the current one. Private fields are reached through Game.Field, so the
 * input asset and the states can be read or replaced.
 */
using System;
using System.Collections.Generic;
using Code.Infrastructure.Camera;
using Code.Infrastructure.Camera.CameraStates;
using Code.Infrastructure.Input;
using Code.Infrastructure.SceneLoader;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class InputCameraAppTests
    {
        private readonly Reflex.Core.Container _container = Game.Start();

        /// <summary>
        /// Reads the service's private action asset and finds the Interact action by map name and
        /// action name.
        /// </summary>
        private InputAction Interact(InputService input) =>
            Game.Field<InputActionAsset>(input, "_playerInput").FindActionMap("OpenMovement").FindAction("Interact");

        [Fact]
        public void BoundActionFiresOnlyWhileItsMapIsEnabled()
        {
            var input = (InputService)_container.Resolve<IInputService>();
            var source = UnityEngine.AddressableAssets.Addressables.LoadAssetAsync<InputActionAsset>("PlayerInputActions").Result;
            // The service owns a copy of the loaded asset: a different object with identical JSON.
            Assert.NotSame(source, Game.Field<InputActionAsset>(input, "_playerInput"));
            Assert.Equal(source.ToJson(), Game.Field<InputActionAsset>(input, "_playerInput").ToJson());
            var calls = new List<string>();
            Action<InputAction.CallbackContext> performed = c => calls.Add("performed " + c.action.name);
            Action<InputAction.CallbackContext> cancelled = c => calls.Add("cancelled " + c.action.name);
            // The callbacks are bound before the map is enabled, and binding alone must not
            // deliver events.
            input.BindActionPerformed((int)ActionMappings.OpenMovement, (int)OpenMovementActions.Interact, performed);
            input.BindActionCancelled((int)ActionMappings.OpenMovement, (int)OpenMovementActions.Interact, cancelled);

            // The first press here and the last release below happen while the map is disabled and
            // must record nothing. That leaves exactly one performed and one cancelled entry.
            Interact(input).Press();
            input.EnableMap(ActionMappings.OpenMovement);
            Interact(input).Press();
            Interact(input).Release();
            input.DisableMap(ActionMappings.OpenMovement);
            Interact(input).Release();
            Assert.Equal(new[] { "performed Interact", "cancelled Interact" }, calls);

            // The map is enabled again so that the silence below comes from unbinding and not from
            // a disabled map.
            input.EnableMap(ActionMappings.OpenMovement);
            input.UnbindActionPerformed((int)ActionMappings.OpenMovement, (int)OpenMovementActions.Interact, performed);
            input.UnbindActionCancelled((int)ActionMappings.OpenMovement, (int)OpenMovementActions.Interact, cancelled);
            Interact(input).Press();
            Interact(input).Release();
            Assert.Equal(2, calls.Count);
        }

        [Fact]
        public void CameraFactoryBuildsCamerasFromConfigAndRegistersTheRunner()
        {
            var factory = (CameraFactory)_container.Resolve<ICameraFactory>();
            var cameras = Host.Run(factory.CreateCameraStateMachine());
            foreach (var camera in new[] { cameras.FreeLook, cameras.FollowUp, cameras.ThirdPerson })
            {
                Assert.False(camera.orthographic);
                Assert.Equal(60, camera.fieldOfView);
                Assert.Equal((0.3f, 1000f), (camera.nearClipPlane, camera.farClipPlane));
                Assert.Equal(CameraClearFlags.SolidColor, camera.clearFlags);
            }
            Assert.Equal("ThirdPerson", cameras.ThirdPerson.gameObject.name);

            // The Testing scene is loaded first because the runner is expected in that scene's
            // container, where it resolves as a GameObject.
            Host.Run(_container.Resolve<ISceneLoader>().LoadSceneAsync(SceneId.Testing, LoadSceneMode.Additive, true));
            factory.CreateCameraStateMachineRunner(_container.Resolve<CameraStateMachine>());
            var runner = _container.Resolve<ISceneContainerManager>().ScenesContainers[SceneId.Testing].Resolve<GameObject>();
            Assert.NotNull(runner.GetComponent<CameraStateMachineRunner>());
        }

        /// <summary>
        /// Records every enter, exit, Update and LateUpdate together with its mode, so the order of
        /// calls can be checked.
        /// </summary>
        private class RecordingState : BaseCameraState
        {
            public readonly List<string> Calls;
            private readonly CameraMode _mode;
            public RecordingState(CameraMode mode, List<string> calls) => (_mode, Calls) = (mode, calls);
            public override CameraMode MyState => _mode;
            public override UniTask EnterState() { Calls.Add("enter " + _mode); return UniTask.CompletedTask; }
            public override UniTask ExitState() { Calls.Add("exit " + _mode); return UniTask.CompletedTask; }
            public override void Update() => Calls.Add("update " + _mode);
            public override void LateUpdate() => Calls.Add("late " + _mode);
        }

        [Fact]
        public void CameraMachineSwitchesStatesAndTheRunnerForwardsFrames()
        {
            var machine = _container.Resolve<CameraStateMachine>();
            // Before any switch, the machine's camera is the FreeLook one.
            Assert.Equal("FreeLook", machine.Camera.gameObject.name);
            Host.Run(machine.SwitchState(CameraMode.OpenMovement));
            Host.Run(machine.SwitchState(CameraMode.LocationTransition));
            Assert.Equal("LocationTransitionState", machine.CurrentBaseState.GetType().Name);

            var calls = new List<string>();
            // The real states are swapped out through the private States dictionary, so only None
            // and OpenMovement record calls.
            var states = Game.Field<Dictionary<CameraMode, Code.Infrastructure.StateMachine.BaseState<CameraMode, CameraStateMachineContext>>>(machine, "States");
            states[CameraMode.None] = new RecordingState(CameraMode.None, calls);
            states[CameraMode.OpenMovement] = new RecordingState(CameraMode.OpenMovement, calls);
            Host.Run(machine.SwitchState(CameraMode.None));
            Host.Run(machine.SwitchState(CameraMode.OpenMovement));
            new GameObject("Runner").AddComponent<CameraStateMachineRunner>().SetStateMachine(machine);
            // Cleared after the switches so that only one frame's calls remain; the runner
            // forwards Update, then LateUpdate, to the current state.
            calls.Clear();
            Game.Frames(1);
            Assert.Equal(new[] { "update OpenMovement", "late OpenMovement" }, calls);

            Host.Run(machine.SwitchState(CameraMode.None));
            // Indices 0 and 1 hold the frame's update and late entries. A switch calls exit on the
            // old state before enter on the new one.
            Assert.Equal(new[] { "exit OpenMovement", "enter None" }, calls.GetRange(2, 2));
        }
    }
}
