/*
 * Boots the project afresh in each test and checks the boot-time services one at a time: the UI
 * factory, the volume service, the config locator, and the restoring of saved state. Private data
 * is read through Game.Field. Assets come back as "(Clone)" instances.
 */
using System.Collections.Generic;
using System.IO;
using Code.Infrastructure.Camera;
using Code.Infrastructure.Configs;
using Code.Infrastructure.Particles;
using Code.Infrastructure.SceneLoader;
using Code.Infrastructure.UI;
using Code.Infrastructure.Volume;
using UnityEngine;
using UnityEngine.AddressableAssets;
using Xunit;

namespace Tests
{
    public class UiVolumeConfigStateTests
    {
        [Fact]
        public void UIFactorySetsUpTheRootCanvasAndLoadsPanels()
        {
            var container = Game.Start();
            var ui = (UIFactory)container.Resolve<IUIFactory>();
            // The root canvas is instantiated during boot, so Unity appends "(Clone)" to its name.
            Assert.Equal("UIRoot(Clone)", ui.GameplayCanvas.gameObject.name);
            var camera = new GameObject("UICamera").AddComponent<UnityEngine.Camera>();
            ui.SetCanvas(ui.GameplayCanvas);
            ui.SetCanvasCamera(camera);
            Assert.Equal((RenderMode.ScreenSpaceCamera, camera), (ui.GameplayCanvas.renderMode, ui.GameplayCanvas.worldCamera));

            // With true the panel goes under the gameplay canvas; with false it goes under the
            // canvas last passed to SetCanvas, and an explicit parent overrides both.
            var panel = Host.Run(ui.LoadPanel(UIPanelType.Cleaning, true));
            Assert.IsType<PlainUIPanel>(panel);
            Assert.Same(ui.GameplayCanvas.transform, panel.transform.parent);
            var menu = new GameObject("Menu").AddComponent<Canvas>();
            ui.SetCanvas(menu);
            Assert.Same(menu.transform, Host.Run(ui.LoadPanel(UIPanelType.Cleaning, false)).transform.parent);
            var parent = new GameObject("Parent").transform;
            Assert.Same(parent, Host.Run(ui.LoadPanel(UIPanelType.Cleaning, false, parent)).transform.parent);
        }

        [Fact]
        public void VolumeServiceLoadsAndRemovesAVolumeById()
        {
            var volumes = (VolumeService)Game.Start().Resolve<IVolumeService>();
            Host.Run(volumes.LoadVolume(VolumeId.MenuRetro));
            // The loaded volume is reached through the private _volumes dictionary, keyed by
            // VolumeId.
            var volume = Game.Field<Dictionary<VolumeId, UnityEngine.Rendering.Volume>>(volumes, "_volumes")[VolumeId.MenuRetro];
            Assert.Equal("MenuRetroVolume(Clone)", volume.gameObject.name);

            volumes.RemoveVolume(VolumeId.MenuRetro);
            // Unity destroys objects at the end of a frame, so one frame must run before the
            // check.
            Game.Frames(1);
            // This uses Unity's overloaded equality, which reports a destroyed object as null.
            Assert.True(volume.gameObject == null);
        }

        [Fact]
        public void ConfigLocatorAnswersSingleAndMultipleConfigsByTypeName()
        {
            var locator = Game.Start().Resolve<IConfigLocator>();
            Assert.Equal("GameCamera", locator.TryGetConfigAssetReference<GameCamera>().AssetGUID);
            // CanvasSettings resolves to "CanvasSetup", so the lookup key is not always the type
            // name.
            Assert.Equal("CanvasSetup", locator.TryGetConfigAssetReference<CanvasSettings>().AssetGUID);
            Assert.Equal("SceneInfo", locator.TryGetManyConfigAssetReferences<SceneInfo>());
            // SceneInfo is found by the many-config lookup but not by the single one, which
            // throws.
            Assert.Throws<KeyNotFoundException>(() => locator.TryGetConfigAssetReference<SceneInfo>());
        }

        [Fact]
        public void SavedStateIsRestoredInsteadOfTheCatalog()
        {
            var particle = ScriptableObject.CreateInstance<ParticleInfo>();
            (particle.particleId, particle.CountInPool, particle.particleSystem) = (7, 1, new AssetReference("Sparks"));
            var scene = ScriptableObject.CreateInstance<SceneInfo>();
            (scene.SceneId, scene.SceneAsset) = (SceneId.Testing, new AssetReference("Testing"));
            // The files are written before Start so that boot reads them instead of the catalog.
            File.WriteAllText(ParticleState.FullPath, JsonUtility.ToJson(new ParticleState { ParticleInfos = new() { particle } }));
            File.WriteAllText(PlayerProgressState.FullPath, JsonUtility.ToJson(new PlayerProgressState { SceneInfos = new() { scene } }));
            // The UI state marks Cleaning as opened, so boot should reopen that panel.
            File.WriteAllText(UIFactoryState.DefaultPath, JsonUtility.ToJson(new UIFactoryState { Opened = { UIPanelType.Cleaning } }));
            try
            {
                var container = Game.Start();
                Assert.Equal(7, Assert.Single(((ParticleLoader)container.Resolve<IParticleLoader>()).ParticleInfos).particleId);
                Assert.Equal("Testing", Assert.Single(((CustomCustomSceneManager)container.Resolve<ISceneLoader>()).ProgressConfig).SceneAsset.AssetGUID);
                // The reopened Cleaning panel is expected as the gameplay canvas's first child.
                Assert.NotNull(container.Resolve<IUIFactory>().GameplayCanvas.transform.GetChild(0).GetComponent<PlainUIPanel>());
            }
            finally
            {
                // The save files are deleted even on failure so later tests boot from the catalog.
                File.Delete(ParticleState.FullPath);
                File.Delete(PlayerProgressState.FullPath);
                File.Delete(UIFactoryState.DefaultPath);
            }
        }
    }
}
