/*
 * Tests the scroll bar control through the container built from its assembly, with the factory
 * keyed "UnityScrollBar" creating or mounting each control. Each test covers one area: the child
 * image controls, the settings and value event forwarded to the Scrollbar component, the JSON
 * design round trip, the catalog entry and the skin suite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Common;
using Newtonsoft.Json;
using OwnBuilt.UI;
using UICommon._3dpControl;
using UICommon._3dpControl.ControlTransition;
using UICommon.Serialize;
using UnityEngine.UI;
using UnityImage;
using Xunit;

namespace UnityScrollbar.Tests
{
    public class UnityScrollBarTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the static container is rebuilt before
        /// every test.
        /// </summary>
        public UnityScrollBarTests() => DependencyInjection.Build(typeof(UnityScrollBar).Assembly);

        private static IControlFactory Factory => DependencyInjection.Container.ResolveKeyed<IControlFactory>("UnityScrollBar");

        private static UnityScrollBar Create() => (UnityScrollBar)Factory.Create();

        [Fact]
        public void CreateAndMount()
        {
            var created = Create();
            Assert.Same(created.gameObject, created.BgImageControl.gameObject);
            // A missing path makes Find return null, so this fails with NullReferenceException
            // rather than an assertion.
            Assert.Same(created.gameObject.transform.Find("Sliding Area/Handle").gameObject, created.HandleImageControl.gameObject);
            var template = new UguiScrollbarCreator().Create();
            Assert.Same(Factory.Mount(template), template.GetComponent<UnityScrollBar>());
            Assert.Throws<ArgumentNullException>(() => Factory.Mount(null));
        }

        [Fact]
        public void SettingsAndValueChanges()
        {
            var control = Create();
            var scrollbar = control.GetComponent<Scrollbar>();
            // Defaults come from the Scrollbar: the first enum member, the 0.2 size initializer
            // and zero steps.
            Assert.Equal((Scrollbar.Direction.LeftToRight, 0.2f, 0), (control.ScrollbarDirection, control.SliderSize, control.SliderSteps));
            control.SliderSize = 0.5f;
            control.SliderSteps = 4;
            Assert.Equal((0.5f, 4), (scrollbar.size, scrollbar.numberOfSteps));
            var heard = new List<float>();
            // Registering the same method twice must deliver each change twice, so listeners are
            // not deduplicated.
            control.OnValueChange.AddListener(heard.Add);
            control.OnValueChange.AddListener(heard.Add);
            // The event fires because 0.25 differs from the initial 0; setting an equal value
            // raises nothing.
            scrollbar.value = 0.25f;
            Assert.Equal(new[] { 0.25f, 0.25f }, heard);
        }

        [Fact]
        public void Design()
        {
            var design = new JsonSerializerSettings { ContractResolver = new DesignContractResolver() };
            var saved = Create();
            saved.ScrollbarDirection = Scrollbar.Direction.BottomToTop;
            var json = JsonConvert.SerializeObject(saved, design);
            // BottomToTop is the third enum member, so it serializes as 2. Only properties
            // declared on the control itself appear, which leaves out inherited members such as
            // name.
            Assert.Equal("{\"ScrollbarDirection\":2,\"SliderSize\":0.2,\"SliderSteps\":0}", json);
            var loaded = Create();
            JsonConvert.PopulateObject(json, loaded, design);
            Assert.Equal(Scrollbar.Direction.BottomToTop, loaded.GetComponent<Scrollbar>().direction);
        }

        [Fact]
        public void CatalogEntry()
        {
            var info = DependencyInjection.Container.ResolveKeyed<IControlInfo>("UnityScrollBarInfo");
            Assert.Equal(("UnityScrollBar", "UnityScrollBar", "UnityScrollBar", "scrollbarcontrol", "scrollbarcontrol"),
                (info.Type, info.Tooltip, info.ControlName, info.Thumbnail, info.ThumbnailTexture.name));
        }

        [Fact]
        public void Skin()
        {
            var control = Create();
            var suite = (UnityScrollBarSkinSuite)DependencyInjection.Container.ResolveKeyed<SkinSuiteBase>(typeof(UnityScrollBar));
            suite.ScrollbarSkinDefine = new ScrollbarSkinDefine { Background = "bg", Handle = "h", PanelBlockHightLight = "1", PanelBlockPressed = "2", PanelBlockDisabled = "3" };
            suite.Apply(control.gameObject);
            var selectable = (SelectableSkinSuite)suite.Skins[0].Skin;
            Assert.Equal(("1", "2", "3"), (selectable.Highlight, selectable.Pressed, selectable.Disable));
            // The expected order is the selectable skin on the root, then the background on the
            // root, then the handle on its own object. The selectable skin's AssetName is null
            // because it is not an image suite.
            Assert.Equal(new[] { (control.gameObject, null), (control.gameObject, "bg"), (control.HandleImageControl.gameObject, "h") },
                suite.Skins.Select(pair => (pair.Target, (pair.Skin as UnityImageSkinSuite)?.AssetName)));
            Assert.All(suite.Skins, pair => Assert.Equal(suite.DefaultIdentifier, pair.Skin.DefaultIdentifier));
        }
    }
}
