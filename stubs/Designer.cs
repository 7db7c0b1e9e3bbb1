// Stand-in for the UI designer that loads this control as a plug-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autofac;
using Newtonsoft.Json.Serialization;
using UICommon._3dpControl;
using UnityEngine;
using UnityEngine.UI;

namespace Inspector.UI
{
    public class InspectorLabelAttribute : Attribute
    {
        public InspectorLabelAttribute(string label) { }
    }
}

namespace UICommon.Serialize
{
    public class DefaultValueClassAttribute : Attribute { }

    public class DesignContractResolver : DefaultContractResolver
    {
        protected override List<MemberInfo> GetSerializableMembers(Type objectType) =>
            new(objectType.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly));
    }
}

namespace UICommon._3dpControl
{
    public interface IControl { }

    public interface IControlFactory
    {
        IControl Create();
        IControl Mount(GameObject controlTemplate);
    }

    public interface IControlInfo
    {
        string Type { get; }
        string Thumbnail { get; }
        Texture2D ThumbnailTexture { get; }
        string Tooltip { get; }
        string ControlName { get; }
    }

    public class Control : MonoBehaviour, IControl
    {
        protected virtual void OnAwake() { }
    }

    public static class ControlExtensions
    {
        public static T AddComponentAndInitialize<T>(this GameObject gameObject) where T : Control, new()
        {
            var control = gameObject.AddComponent<T>();
            typeof(Control).GetMethod("OnAwake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, null);
            return control;
        }
    }

    public class RegisterAttribute(Type service, object key) : Attribute
    {
        public Type Service => service;
        public object Key => key;
    }

    public abstract class SkinSuiteBase
    {
        public abstract string DefaultIdentifier { get; set; }
        public List<(GameObject Target, SkinSuiteBase Skin)> Skins { get; } = new();

        public void Apply(GameObject target) => OnApply(target);

        protected abstract void OnApply(GameObject target);

        protected void RegisterAsSkin(GameObject target, SkinSuiteBase skin) => Skins.Add((target, skin));
    }
}

namespace UICommon._3dpControl.ControlTransition
{
    public class ControlSelectable
    {
        public ControlSelectable(Selectable selectable) { }
    }

    public class SelectableSkinSuite : SkinSuiteBase
    {
        public SelectableSkinSuite(ControlSelectable controlSelectable) { }

        public override string DefaultIdentifier { get; set; }
        public string Highlight { get; set; }
        public string Pressed { get; set; }
        public string Disable { get; set; }

        protected override void OnApply(GameObject target) { }
    }
}

namespace Common
{
    public static class DependencyInjection
    {
        public static IContainer Container { get; private set; }

        public static void Build(params Assembly[] assemblies)
        {
            var builder = new ContainerBuilder();
            foreach (var type in assemblies.SelectMany(assembly => assembly.GetTypes()))
                foreach (var register in type.GetCustomAttributes<RegisterAttribute>())
                    builder.RegisterType(type).Keyed(register.Key, register.Service);
            Container = builder.Build();
        }
    }

    public static class ResourceLoader
    {
        public static Texture2D GetThumbnail(string name) => new Texture2D { name = name };
    }
}

namespace Common._3dpControl
{
    public class ControlCatalogAttribute : Attribute
    {
        public enum CatalogType { CommonInput }

        public CatalogType Type { get; set; }
    }
}

namespace OwnBuilt.UI
{
    public class ScrollbarSkinDefine
    {
        public string Background { get; set; }
        public string Handle { get; set; }
        public string PanelBlockHightLight { get; set; }
        public string PanelBlockPressed { get; set; }
        public string PanelBlockDisabled { get; set; }
    }

    public class UguiScrollbarCreator
    {
        public GameObject Create()
        {
            var scrollbar = new GameObject("Scrollbar");
            scrollbar.AddComponent<Scrollbar>();
            var slidingArea = new GameObject("Sliding Area");
            slidingArea.transform.SetParent(scrollbar.transform);
            new GameObject("Handle").transform.SetParent(slidingArea.transform);
            return scrollbar;
        }
    }
}

namespace UnityImage
{
    public class UnityImage : Control { }

    [Register(typeof(IControlFactory), "UnityImage")]
    public class UnityImageFactory : IControlFactory
    {
        public IControl Create() => Mount(new GameObject("Image"));

        public IControl Mount(GameObject controlTemplate) => controlTemplate.AddComponentAndInitialize<UnityImage>();
    }

    public class UnityImageSkinSuite : SkinSuiteBase
    {
        public override string DefaultIdentifier { get; set; }
        public string AssetName { get; set; }

        protected override void OnApply(GameObject target) { }
    }
}

namespace Tomato.Exceptions
{
    public class NotFoundComponentException : Exception
    {
        public NotFoundComponentException(string message) : base(message) { }
    }
}
