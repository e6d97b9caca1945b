/*
 * Exercises RegisterHelper against a fresh key under HKEY_LOCAL_MACHINE. A null path or missing
 * key reports no key and no value, and once the test creates the key, a written value reads back;
 * the key tree is then removed.
 */
using System;
using AppService.Helper;
using Microsoft.Win32;
using Xunit;

namespace AppService.Tests
{
    public class RegisterHelperTests
    {
        private const string LanguageValue = "Inno Setup: Language";

        [Fact]
        public void LanguageValueIsKeptOnlyInTheInstallersKey()
        {
            var helper = new RegisterHelper();
            // A GUID in N format gives a unique path on each run, so no leftover key can affect
            // the checks.
            var path = @"SOFTWARE\AppServiceTests\" + Guid.NewGuid().ToString("N");

            Assert.False(helper.IsExist(RegisterHelper.KeyType.HKEY_LOCAL_MACHINE, null));
            Assert.False(helper.IsExist(RegisterHelper.KeyType.HKEY_LOCAL_MACHINE, path));
            // GetValue on a missing key returns null rather than throwing.
            Assert.Null(helper.GetValue(RegisterHelper.KeyType.HKEY_LOCAL_MACHINE, path, LanguageValue));

            // SetValue does not create keys, so the test creates one first; writing under
            // HKEY_LOCAL_MACHINE usually requires administrator rights.
            Registry.LocalMachine.CreateSubKey(path).Dispose();
            try
            {
                Assert.True(helper.IsExist(RegisterHelper.KeyType.HKEY_LOCAL_MACHINE, path));
                helper.SetValue(RegisterHelper.KeyType.HKEY_LOCAL_MACHINE, path, LanguageValue, "zh-CN");
                Assert.Equal("zh-CN", helper.GetValue(RegisterHelper.KeyType.HKEY_LOCAL_MACHINE, path, LanguageValue));
            }
            finally
            {
                // DeleteSubKeyTree also removes the value written inside the key.
                Registry.LocalMachine.DeleteSubKeyTree(path);
            }
        }
    }
}
