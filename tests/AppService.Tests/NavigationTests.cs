using System;
using System.Reflection;
using System.Reflection.Emit;
using AppService.VVM;
using Xunit;

namespace AppService.Tests
{
    public class NavigationTests
    {
        [Fact]
        public void ViewUriPrefixesOnlyTheLeadingAssemblyName()
        {
            // Goto and Back send this address to the frame; the assembly name recurs in a folder
            // and a class name.
            var assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("Shop"), AssemblyBuilderAccess.Run);
            var viewType = assembly.DefineDynamicModule("Shop").DefineType("Shop.ShopViews.ShopView").CreateType();
            var getUriString = typeof(NavigationHelper).GetMethod("GetUriString", BindingFlags.NonPublic | BindingFlags.Static);

            Assert.Equal("/Shop;component/ShopViews/ShopView.xaml", getUriString.Invoke(null, new object[] { viewType }));
        }
    }
}
