/*
 * Checks that reading this assembly's configurator attributes fills the AppConfig registered in
 * SimpleIoc.Default, and that the logger folder defaults to a logs folder under the base directory
 * but follows a later attribute's argument. It also checks that AppConfig round-trips through a
 * binary file, reads other serialized content as null and throws for a missing file.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using AppService;
using TS.MvvmLight.Ioc;
using Xunit;

[assembly: AppConfigurator("DemoApp", "DemoSite", "DemoBrand")]
[assembly: BugsplatConfigurator("demo_db", "DemoCrash")]
[assembly: GAConfigurator("UA-42")]
[assembly: LanguageConfigurator(@"SOFTWARE\DemoApp")]

namespace AppService.Tests
{
    public class ConfigurationTests
    {
        public ConfigurationTests()
        {
            // xUnit builds a new instance for each test, so registration is ensured before every
            // test here.
            TestSetup.RegisterAppTypes();
        }

        [Fact]
        public void AssemblyAttributesFillTheRegisteredConfig()
        {
            var assembly = typeof(ConfigurationTests).Assembly;
            // The results are discarded; reading the attributes instantiates them, and the
            // assertions expect their constructors to write into the registered config.
            Attribute.GetCustomAttribute(assembly, typeof(AppConfiguratorAttribute));
            Attribute.GetCustomAttribute(assembly, typeof(BugsplatConfiguratorAttribute));
            Attribute.GetCustomAttribute(assembly, typeof(GAConfiguratorAttribute));
            Attribute.GetCustomAttribute(assembly, typeof(LanguageConfiguratorAttribute));

            var config = SimpleIoc.Default.GetInstance<AppConfig>();
            Assert.Equal("DemoApp", config.Name);
            Assert.Equal("DemoSite", config.Site);
            Assert.Equal("DemoBrand", config.Brand);
            // BuildTime is only checked for presence because its value depends on when the build
            // ran.
            Assert.False(string.IsNullOrEmpty(config.BuildTime));
            Assert.Equal("demo_db", config.Bugsplat_DataBase);
            Assert.Equal("DemoCrash", config.Bugsplat_Name);
            // Without a folder argument, the logger folder becomes "logs" under the application's
            // base directory.
            Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs"), config.Bugsplat_loggerFolder);
            Assert.Equal("UA-42", config.GA_Id);
            Assert.Equal(@"SOFTWARE\DemoApp", config.Language_Register);

            // Just constructing the attribute overwrites the shared config, replacing the default
            // folder with "crashes".
            new BugsplatConfiguratorAttribute("demo_db", "DemoCrash", "crashes");
            Assert.Equal("crashes", config.Bugsplat_loggerFolder);
        }

        [Fact]
        public void ConfigRoundTripsThroughABinaryFile()
        {
            var file = Path.GetTempFileName();
            try
            {
                // Version is set as well as Name to show that a non-string member survives the
                // round trip.
                new AppConfig { Name = "DemoApp", Version = new Version(1, 2, 3) }.WriteToBinaryFile(file);

                var read = AppConfig.ReadFromBinaryFile(file);

                Assert.Equal("DemoApp", read.Name);
                Assert.Equal(new Version(1, 2, 3), read.Version);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ReadingOtherContentGivesNullAndAMissingFileThrows()
        {
            var file = Path.GetTempFileName();
            try
            {
                using (var stream = File.OpenWrite(file))
                {
                    // A valid binary stream of another type, a string list, tests the
                    // mismatched-type case.
                    new BinaryFormatter().Serialize(stream, new System.Collections.Generic.List<string> { "x" });
                }

                Assert.Null(AppConfig.ReadFromBinaryFile(file));
            }
            finally
            {
                File.Delete(file);
            }

            // The finally block has already deleted the file, so the same path is now missing.
            Assert.Throws<FileNotFoundException>(() => AppConfig.ReadFromBinaryFile(file));
        }
    }
}
