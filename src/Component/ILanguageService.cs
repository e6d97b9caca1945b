using System;
using System.Collections.Generic;
using System.Windows;

namespace AppService.Component
{
    /// <summary>
    /// Loads translated dictionaries, switches language and persists the choice in the registry.
    /// </summary>
    public interface ILanguageService
    {
        event EventHandler<LanguageChangedEventArgs> LanguageChangedEvent;
        /// <summary>
        /// 设置 语言在注册表中对应的路径.
        /// </summary>
        /// <param name="registerKey">注册表中 "Inno Setup: Language"</param>
        void SetLanguageRegisterKey(string registerKey);

        /// <summary>
        /// 获取当前设置的语言类型
        /// </summary>
        /// <returns></returns>
        string GetRegisterLanguageName();
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="uris"></param>
        void Init(List<Uri> uris);
        /// <summary>
        /// 支持的语言集合
        /// </summary>
        List<LanguageItemInfo> Languages { get; }

        /// <summary>
        /// 当前使用的语言
        /// </summary>
        LanguageItemInfo CurrentInfo { get; }
        /// <summary>
        /// 修改语言
        /// </summary>
        /// <param name="name"></param>
        void ChangeLanguage(string name);
        /// <summary>
        /// 获得资源字符串
        /// </summary>
        /// <param name="key"></param>
        /// <param name="root"></param>
        /// <returns></returns>
        string GetString(string key, FrameworkElement root);

        /// <summary>
        /// Returns the key itself when no resource is found.
        /// </summary>
        string GetString(string key);

        /// <summary>
        /// Has no effect for keys that are not already loaded.
        /// </summary>
        void SetString(string key, string value);

        /// <summary>
        /// 获得默认的资源
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        ResourceDictionary GetDefaultResourceDictionary(FrameworkElement root);
    }
}
