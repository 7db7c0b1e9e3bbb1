/*
 * Wraps a Unity UI Scrollbar found on the same GameObject. Its direction, handle size and step
 * count are exposed as properties that read and write the scrollbar directly, and its value
 * changes are re-raised through OnValueChange. The factory either builds a new scrollbar
 * GameObject or mounts an existing one. To do so, it adds the control and mounts image controls on
 * the root as the background and on the "Sliding Area/Handle" child as the handle. The info class
 * lists the control in a catalog under the type string "UnityScrollBar".
 */
using System.ComponentModel;
using Inspector.UI;
using Newtonsoft.Json;
using UICommon._3dpControl;
using UICommon._3dpControl.ControlTransition;
using UICommon.Serialize;
using UnityEngine;
using UnityEngine.UI;
using Common;
using Common._3dpControl;
using Autofac;
using UnityImage;

namespace UnityScrollbar
{
    [DefaultValueClass]
    [RegisterAttribute(typeof(IControl), "UnityScrollBar")]
    public class UnityScrollBar : Control
    {
        public ControlSelectable ControlSelectable;
        public UnityImage.UnityImage HandleImageControl;
        public UnityImage.UnityImage BgImageControl;
        private Scrollbar _scrollbar;

        [InspectorLabel("方向设置")]
        [DefaultValue(Scrollbar.Direction.LeftToRight)]
        public Scrollbar.Direction ScrollbarDirection
        {
            // These properties use _scrollbar, which is only assigned in OnAwake, so they need the
            // control to have awakened first.
            get { return _scrollbar.direction; }
            set { _scrollbar.direction = value; }
        }

        [InspectorLabel("滑块大小")]
        [DefaultValue(0.2f)]
        public float SliderSize
        {
            get { return _scrollbar.size; }
            set { _scrollbar.size = value; }
        }

        [InspectorLabel("步进设置")]
        [DefaultValue(0)]
        public int SliderSteps
        {
            get { return _scrollbar.numberOfSteps; }
            set { _scrollbar.numberOfSteps = value; }
        }

        [JsonIgnore]
        public ScrollBarValueChangeEvent OnValueChange { get; set; } = new ScrollBarValueChangeEvent();

        protected override void OnAwake()
        {
            base.OnAwake();
            GetReferences();
            // The lambda reads OnValueChange each time it fires, so an event object assigned after
            // Awake still receives the scrollbar's values.
            _scrollbar.onValueChanged.AddListener((value) =>
            {
                OnValueChange?.Invoke(value);
            });
            // The skin suite reads this wrapper to drive the scrollbar's highlight, pressed and
            // disabled states.
            this.ControlSelectable = new ControlSelectable(_scrollbar);
        }

        private void GetReferences()
        {
            // Only fetches the component once, so repeated calls keep the first reference.
            if (_scrollbar == null)
                _scrollbar = this.GetComponent<Scrollbar>();
        }
    }

    [RegisterAttribute(typeof(IControlFactory), "UnityScrollBar")]
    public class UnityScrollBarFactory : IControlFactory
    {
        public IControl Create()
        {
            var scrollbarCreator = new OwnBuilt.UI.UguiScrollbarCreator();
            var scrollBarGameObject = scrollbarCreator.Create();
            return Mount(scrollBarGameObject);
        }

        public IControl Mount(GameObject controlTemplate)
        {
            if (controlTemplate == null)
            {
                throw new System.ArgumentNullException("controlTemplate");
            }
            var control = controlTemplate.AddComponentAndInitialize<UnityScrollBar>();
            var backgroundImage = this.MountImage(controlTemplate);

            // Transform.Find returns null for a missing path, so a template without "Sliding
            // Area/Handle" throws here at .gameObject.
            var handleGameObject = controlTemplate.transform.Find("Sliding Area/Handle").gameObject;
            var handleImage = MountImage(handleGameObject);

            // The `as` casts leave these fields null if the image factory returns some other
            // IControl type.
            control.HandleImageControl = handleImage as UnityImage.UnityImage;
            control.BgImageControl = backgroundImage as UnityImage.UnityImage;
            return control;
        }

        private IControl MountImage(GameObject controlTemplate)
        {
            // The image factory is looked up by the key "UnityImage" in the shared container on
            // every call.
            var imageFactory = DependencyInjection.Container.ResolveKeyed<IControlFactory>("UnityImage");
            if (imageFactory == null)
            {
                throw new Tomato.Exceptions.NotFoundComponentException("controlFactory");
            }
            return imageFactory.Mount(controlTemplate);
        }
    }

    [ControlCatalogAttribute(Type = ControlCatalogAttribute.CatalogType.CommonInput)]
    [RegisterAttribute(typeof(IControlInfo), "UnityScrollBarInfo")]
    public class UnityScrollBarInfo : IControlInfo
    {
        public const string ControlType = "UnityScrollBar";
        public string Type { get => ControlType; }
        public string Thumbnail { get => "scrollbarcontrol"; }
        /// <summary>
        /// Loads the texture by the "scrollbarcontrol" name on each access rather than caching it.
        /// </summary>
        public Texture2D ThumbnailTexture { get => ResourceLoader.GetThumbnail(this.Thumbnail); }
        public string Tooltip { get => ControlType; }
        public string ControlName { get => ControlType; }
    }
}
