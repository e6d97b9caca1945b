/*
 * Four attributes whose constructors copy their arguments into the static
 * Component.Components.AppConfig settings. Declaring an attribute writes nothing. The writes
 * happen only when something instantiates the attribute through reflection, as
 * TSApplication.OnStartup does, so later code can still overwrite the values.
 */
using AppService.Component.Components;
using System;
using System.IO;
using System.Reflection;
using AppService.Component;

namespace AppService
{


    public class LanguageConfiguratorAttribute : Attribute
    {
        public LanguageConfiguratorAttribute(string regKey)
        {
            Component.Components.AppConfig.Language_Register = regKey;
        }
    }

    public class GAConfiguratorAttribute : Attribute
    {
        public GAConfiguratorAttribute(string id)
        {
            Component.Components.AppConfig.GA_Id = id;
        }
    }

    public class BugsplatConfiguratorAttribute : Attribute
    {
        public BugsplatConfiguratorAttribute(string database,string name,string logFolder="")
        {
            Component.Components.AppConfig.Bugsplat_DataBase = database;
            Component.Components.AppConfig.Bugsplat_Name = name;

            // An empty or omitted logFolder falls back to a logs folder under the application base
            // directory, e.g. C:\App\ becomes C:\App\logs.
            if (string.IsNullOrEmpty(logFolder))
            {
                Component.Components.AppConfig.Bugsplat_loggerFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"logs");
            }
            else
            {
                Component.Components.AppConfig.Bugsplat_loggerFolder = logFolder;
            }
            
        }
    }

    public class AppConfiguratorAttribute : Attribute
    {
        public AppConfiguratorAttribute(string name,string site,string brand="")
        {
            Component.Components.AppConfig.Name = name;
            Component.Components.AppConfig.Site = site;
            // Records the time at which the attribute is instantiated at run time, formatted with
            // the invariant culture, not a time stored in the assembly.
            Component.Components.AppConfig.BuildTime = DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // GetEntryAssembly can return null, for example when called from unmanaged code, and
            // the ?. then leaves Version null.
            Component.Components.AppConfig.Version = Assembly.GetEntryAssembly()?.GetName().Version;
            Component.Components.AppConfig.Brand = brand;
        }
    }
}
