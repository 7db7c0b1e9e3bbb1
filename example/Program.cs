/*
 * Runs the scroll bar control from the command line. It builds the container from the control's
 * assembly and prints the catalog entry. It creates a control, fills it from the JSON design file
 * in args[0] and applies its skin suite. It then sets each later argument as the scrollbar value
 * and prints the design JSON.
 */
using System;
using System.Globalization;
using System.IO;
using Autofac;
using Common;
using Newtonsoft.Json;
using UICommon._3dpControl;
using UICommon.Serialize;
using UnityEngine.UI;
using UnityScrollbar;

namespace Example
{
    internal class Program
    {
        public static void Main(string[] args)
        {
            DependencyInjection.Build(typeof(UnityScrollBar).Assembly);
            var container = DependencyInjection.Container;
            var info = container.ResolveKeyed<IControlInfo>("UnityScrollBarInfo");
            Console.WriteLine($"catalog: {info.ControlName}, {info.Thumbnail}, texture {info.ThumbnailTexture.name}");
            var control = (UnityScrollBar)container.ResolveKeyed<IControlFactory>("UnityScrollBar").Create();
            var design = new JsonSerializerSettings { ContractResolver = new DesignContractResolver() };
            JsonConvert.PopulateObject(File.ReadAllText(args[0]), control, design);
            // The listener is attached before the values below are set, so each change they cause
            // is printed.
            control.OnValueChange.AddListener(value => Console.WriteLine($"value: {value}"));
            var skin = container.ResolveKeyed<SkinSuiteBase>(typeof(UnityScrollBar));
            skin.Apply(control.gameObject);
            foreach (var (target, subSkin) in skin.Skins)
                Console.WriteLine($"skin on {target.name}: {subSkin.GetType().Name}");
            foreach (var value in args[1..])
                control.GetComponent<Scrollbar>().value = float.Parse(value, CultureInfo.InvariantCulture);
            Console.WriteLine(JsonConvert.SerializeObject(control, design));
        }
    }
}
