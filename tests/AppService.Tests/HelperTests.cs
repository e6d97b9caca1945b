/*
 * Exercises the AppService.Helper reflection and collection extensions on this class's own
 * members, and checks that DllChecker.CheckedDlls throws when a referenced assembly cannot be
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AppService.Helper;
using Xunit;

namespace AppService.Tests
{
    public class HelperTests
    {
        /// <summary>
        /// This attribute is the one GetAttributes must find on Count.
        /// </summary>
        [System.ComponentModel.Description("marker")]
        public int Count { get; set; }

        public string Title { get; set; }

        [Fact]
        public void ReflectionHelpers()
        {
            // GetAssemblyName is expected to give the simple name, without version or culture.
            Assert.Equal("AppService", typeof(AppConfig).Assembly.GetAssemblyName());

            var member = typeof(HelperTests).GetProperty(nameof(Count));
            Assert.Equal("marker", member.GetAttributes<System.ComponentModel.DescriptionAttribute>(true).Single().Description);

            var seen = new List<int>();
            // Apply must call the action for each element in order, which the sequence comparison
            // checks.
            new[] { 1, 2, 3 }.Apply(seen.Add);
            Assert.Equal(new[] { 1, 2, 3 }, seen);

            // Boxing the int Count into object wraps the member access in a Convert node, so
            // GetMemberInfo must unwrap it; Title needs no conversion.
            Expression<Func<object>> boxed = () => Count;
            Expression<Func<string>> plain = () => Title;
            Assert.Equal(nameof(Count), boxed.GetMemberInfo().Name);
            Assert.Equal(nameof(Title), plain.GetMemberInfo().Name);
        }

        [Fact]
        public void DllCheckerThrowsWhenAReferencedAssemblyIsMissing()
        {
            // PresentationFramework, which AppService references, is not there under Mono.
            Assert.ThrowsAny<System.IO.FileNotFoundException>(() => DllChecker.CheckedDlls());
        }
    }
}
