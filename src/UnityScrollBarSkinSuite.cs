/*
 * Skins a scrollbar by splitting the work into three child skin suites registered on the target
 * and its images. One is a selectable suite that maps the highlight, pressed and disabled states
 * from ScrollbarSkinDefine. The other two are image suites that assign the background and handle
 * asset names to the control's two image controls. All three reuse this suite's DefaultIdentifier.
 */
using Autofac;
using OwnBuilt.UI;
using UICommon._3dpControl;
using UICommon._3dpControl.ControlTransition;
using UnityEngine;
using UnityEngine.UI;
using UnityImage;

namespace UnityScrollbar
{
    [RegisterAttribute(typeof(SkinSuiteBase), typeof(UnityScrollBar))]
    public class UnityScrollBarSkinSuite : SkinSuiteBase
    {
        public override string DefaultIdentifier { get; set; } = "78795480-ca71-431e-9b9e-0296eb0dbb3d";
        public ScrollbarSkinDefine ScrollbarSkinDefine { get; set; } = new ScrollbarSkinDefine();


        protected override void OnApply(GameObject target)
        {
            // The target must already carry an awakened UnityScrollBar with both image controls
            // assigned, as the factory's Mount sets up. Otherwise the dereferences below fail.
            var unityScrollBar = target.GetComponent<UnityScrollBar>();

            this.RegisterAsSkin(target, new SelectableSkinSuite(unityScrollBar.ControlSelectable)
            {
                DefaultIdentifier = this.DefaultIdentifier,
                Highlight = ScrollbarSkinDefine.PanelBlockHightLight,
                Pressed = ScrollbarSkinDefine.PanelBlockPressed,
                Disable = ScrollbarSkinDefine.PanelBlockDisabled
            });
            // The background and handle skins are registered on the images' own GameObjects, not
            // on the scrollbar root.
            RegisterAsSkin(unityScrollBar.BgImageControl.gameObject, new UnityImageSkinSuite()
            {
                DefaultIdentifier = this.DefaultIdentifier,
                AssetName = ScrollbarSkinDefine.Background
            });
            RegisterAsSkin(unityScrollBar.HandleImageControl.gameObject, new UnityImageSkinSuite()
            {
                DefaultIdentifier = this.DefaultIdentifier,
                AssetName = ScrollbarSkinDefine.Handle
            });
        }
    }
}
