// Host stand-in for the native installer core: starts the wizard the way the core does, through
// TransferToUI.Show, with the stand-in core as the other side. Windows only (WPF).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Threading;
using InstallerWPFUI;

namespace InstallerCore
{
    static class Program
    {
        /// <summary>
        /// The optional argument is a settings file: one Property=Value line per stand-in core
        /// property. Each Product= line adds a product given as Field=Value pairs split by ';', and
        /// the first one replaces the default products. Lists are split by ','.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            var ui = new TransferToUI();
            var core = new StandInCore(ui);
            if(args.Length > 0)
                LoadSettings(core, args[0]);
            var dispatcher = Dispatcher.CurrentDispatcher;
            core.Finished += (s, e) => dispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
            ui.Show(core);
            Dispatcher.Run();
        }

        static void LoadSettings(StandInCore core, string path)
        {
            bool hasProducts = false;
            foreach(string line in File.ReadAllLines(path).Where(l => l.Contains('=') && !l.TrimStart().StartsWith("#")))
            {
                string key = line.Substring(0, line.IndexOf('=')).Trim();
                string value = line.Substring(line.IndexOf('=') + 1).Trim();
                if(key != "Product")
                {
                    Set(core, key, value);
                    continue;
                }
                if(!hasProducts)
                    core.Products.Clear();
                hasProducts = true;
                var fields = value.Split(';').Where(f => f.Contains('=')).ToDictionary(f => f.Substring(0, f.IndexOf('=')).Trim(), f => f.Substring(f.IndexOf('=') + 1).Trim());
                var product = new StandInProduct(fields["Name"]);
                foreach(var field in fields)
                    Set(product, field.Key, field.Value);
                core.Products.Add(product);
            }
        }

        static void Set(object target, string name, string value)
        {
            PropertyInfo property = target.GetType().GetProperty(name);
            if(property == null)
                throw new ArgumentException("Unknown setting: " + name);
            Type type = property.PropertyType;
            object converted;
            if(type == typeof(string[]))
                converted = value.Split(',').Select(v => v.Trim()).Where(v => v.Length > 0).ToArray();
            else if(type.IsEnum)
                converted = Enum.Parse(type, value);
            else
                converted = Convert.ChangeType(value, type);
            property.SetValue(target, converted, null);
        }
    }
}
