/*
 * Loads language resource dictionaries from the given URIs and from every file in a "languages"
 * folder beside the executable. It builds the language list from each dictionary's CultureName and
 * DisplayName keys and merges one shared dictionary into the application resources. Switching
 * language copies the chosen dictionary's entries into that shared dictionary, so lookups through
 * the application resources return the new text. The choice is then written to a registry value
 * under HKEY_LOCAL_MACHINE and LanguageChangedEvent is raised. SetLanguageRegisterKey must come
 * before Init and before CurrentInfo is first read, since both read the registry path;
 * ChangeLanguage needs Init to have run.
 */
using AppService.Helper;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using TS.MvvmLight.Ioc;

namespace AppService.Component
{
    public class LanguageService : ILanguageService
    {
        #region 字段与属性

        /// <summary>
        /// 当前语言
        /// </summary>
        private LanguageItemInfo _current;

        /// <summary>
        /// 用到的语言源
        /// </summary>
        private ResourceDictionary _applyAppSource;

        /// <summary>
        /// Filled only by the first InitResources call; each Name is a source file name without
        /// extension.
        /// </summary>
        private List<LanguageItemInfo> languages = new List<LanguageItemInfo>();//支持的语言


        /// <summary>
        /// Receives the new item and the previous _current, which is null if CurrentInfo was never
        /// read before the first change.
        /// </summary>
        public event EventHandler<LanguageChangedEventArgs> LanguageChangedEvent;

        /// <summary>
        /// 语言注册表路径
        /// </summary>
        private string _languageRegistryPath = string.Empty;

        /// <summary>
        /// 默认语言
        /// </summary>
        private Dictionary<ResourceDictionary, List<ResourceDictionary>> defaultLanguages = new Dictionary<ResourceDictionary, List<ResourceDictionary>>();

        public List<LanguageItemInfo> Languages
        {
            // Hands out the same list instance the service fills, not a copy.
            get { return languages; }
        }

        public LanguageItemInfo CurrentInfo
        {
            get
            {
                // Built lazily from the registry value. Empty gives "en", and "ZhCn" or "zhcn"
                // gives "zh-CN" because the comparison lowers case. Any other value goes straight
                // into CultureInfo, which throws for names it does not know.
                if (_current == null)
                {
                    var cultureName = GetRegisterLanguageName();
                    if (string.IsNullOrEmpty(cultureName))
                        cultureName = "en";
                    else if (cultureName.ToLower() == "zhcn")
                        cultureName = "zh-CN";
                    else if (cultureName.ToLower() == "zhtw")
                        cultureName = "zh-TW";

                    // DisplayName stays unset here, unlike items taken from the language list.
                    _current = new LanguageItemInfo()
                    {
                        Name = cultureName,
                        Culture = new CultureInfo(cultureName)
                    };
                }
                return _current;
            }
        }

        #endregion

        public LanguageService()
        {
            // ILog must already be registered in SimpleIoc.Default when the service is
            // constructed.
            Logger = SimpleIoc.Default.GetInstance<ILog>();
        }
        /// <summary>
        /// 更换语言
        /// </summary>
        /// <param name="newRes">新的资源源</param>
        /// <param name="oldRes">旧的资源源</param>
        private void ApplyLanguage(ResourceDictionary newRes, ResourceDictionary oldRes)
        {
            // Overwrites or adds each key of newRes. Keys only oldRes has keep their value, which
            // is how the first dictionary's text stays as fallback.
            foreach (var resKey in newRes.Keys)
            {
                // A key whose copy throws is skipped and the loop goes on.
                try
                {
                    if (oldRes.Contains(resKey))
                    {
                        oldRes[resKey] = newRes[resKey];
                    }
                    else
                    {
                        oldRes.Add(resKey, newRes[resKey]);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        protected void CheckResource(ResourceDictionary RD)
        {
            // A null dictionary passes unchecked; otherwise DisplayName is checked before
            // CultureName, and the first one missing is named in the exception.
            if (RD == null)
            {
                return;
            }
            if (!RD.Contains("DisplayName"))
                throw new ResourceReferenceKeyNotFoundException("Not found key", "DisplayName");
            if (!RD.Contains("CultureName"))
                throw new ResourceReferenceKeyNotFoundException("Not found key", "CultureName");
        }

        #region ILanguageService 成员
        /// <summary>
        /// 更换语言
        /// </summary>
        /// <param name="name"></param>
        public void ChangeLanguage(string name)
        {
            // defaultLanguages holds a single entry pairing the merged dictionary with every
            // loaded source.
            var resCollection = defaultLanguages.FirstOrDefault().Value;

            // Exact match on the file name without extension, so name "zh-CN" finds
            // ".../languages/zh-CN.xaml".
            var res = resCollection.Find(p => Path.GetFileNameWithoutExtension(p.Source.OriginalString) == name);

            if (res == null)
            {
                throw new FileNotFoundException("The " + name + " resource file does not exist.");
            }
            ApplyLanguage(res, defaultLanguages.FirstOrDefault().Key);

            // If no language item matches, the text still switches but the registry, the event and
            // _current are left unchanged.
            var item = languages.Find(p => p.Name == name);
            if (item != null)
            {
                SetRegisterLanguageName(item.Name);
                // Raised before _current is overwritten so the handler gets the old language as
                // well.
                LanguageChangedEvent?.Invoke(this, new LanguageChangedEventArgs(item, this._current));
                _current = item;
            }

        }

        /// <summary>
        /// 获取语言项目
        /// </summary>
        /// <param name="key"></param>
        /// <param name="root"></param>
        /// <returns></returns>
        public string GetString(string key, FrameworkElement root)
        {
            try
            {
                // A null or empty key yields an empty string, a missing resource yields the key,
                // and any exception, such as a null root, also yields the key.
                if (!string.IsNullOrEmpty(key))
                {
                    var item = root.TryFindResource(key);
                    if (item != null)
                        return item.ToString();
                    else
                        return key;
                }

                return string.Empty;
            }
            catch (Exception)
            {
                return key;
            }
        }

        public string GetString(string key)
        {
            // Searches the application resources, which include the merged dictionary after Init.
            // Non-string values come back through ToString.
            var item = Application.Current.TryFindResource(key);
            if (item != null)
                return item.ToString();
            else
                return key;
        }

        public void SetString(string key, string value)
        {
            // Only overwrites keys already merged; unknown keys and calls before Init are ignored,
            // and the next ChangeLanguage overwrites the value if the new dictionary has that key.
            if (_applyAppSource != null && _applyAppSource.Contains(key))
            {
                _applyAppSource[key] = value;
            }
        }
        /// <summary>
        /// 设置 注册表路径
        /// </summary>
        /// <param name="registerKey"></param>
        public void SetLanguageRegisterKey(string registerKey)
        {
            _languageRegistryPath = registerKey;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="uris"></param>
        public void Init(List<Uri> uris)
        {
            // Order decides the default: passed URIs come first, then folder files in the order
            // Directory.GetFiles returns them. Every file is loaded regardless of extension.
            var res = new List<ResourceDictionary>();

            if (null != uris && 0 != uris.Count)
            {
                uris.ForEach(p =>
                {
                    res.Add(new ResourceDictionary() { Source = p });
                });
            }

            var dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "languages");
            if (Directory.Exists(dir))
            {
                var files = Directory.GetFiles(dir);
                foreach (var file in files)
                {
                    res.Add(new ResourceDictionary() {Source = new Uri(file, UriKind.RelativeOrAbsolute) });
                }
            }

            InitResources(res);
        }

        private void InitResources(List<ResourceDictionary> res)
        {
            // Throws when neither the URIs nor the folder supplied anything.
            if (res == null || res.Count == 0)
            {
                throw new FileNotFoundException("Can not find the language resource.");
            }
            //检查默认语言
            this.CheckResource(res.FirstOrDefault());

            // Only the first call builds the list, so languages added in later calls are never
            // registered.
            if (this.languages.Count == 0)
            {
                foreach (var resource in res)
                {
                    this.CheckResource(resource);
                    // For example "languages/en.xaml" with CultureName "en-US" gives Name "en" and
                    // an en-US culture.
                    this.languages.Add(new LanguageItemInfo
                    {
                        Name = Path.GetFileNameWithoutExtension(resource.Source.OriginalString),
                        Culture = new CultureInfo(resource["CultureName"].ToString()),
                        DisplayName = resource["DisplayName"].ToString()
                    });
                }
            }
            else
            {
                // Re-initialising keeps the existing language list and the merged dictionary, and
                // skips merging and language selection.
                return;
            }

            // Created only on the first load, so a repeated Init leaves the merged dictionary in
            // place. The first dictionary seeds every key, so languages that lack a key fall back
            // to its text.
            _applyAppSource = new ResourceDictionary();
            ApplyLanguage(res.FirstOrDefault(), _applyAppSource);

            this.defaultLanguages.Clear();
            this.defaultLanguages.Add(_applyAppSource, res);

            // Merging is what makes GetString(key) and application lookups see the switched text.
            Application.Current.Resources.MergedDictionaries.Add(_applyAppSource);


            // The stored registry name picks the starting language.
            string cultureInOS = GetRegisterLanguageName();

            //检查系统是否有该语言
            if (string.IsNullOrEmpty(cultureInOS))
            {
                // Uses _current only if CurrentInfo was read earlier. In that case an empty
                // registry value gives "en", which must then match a file name or ChangeLanguage
                // throws.
                this.ChangeLanguage(_current == null ? this.languages.FirstOrDefault().Name : _current.Name);
            }
            else
            {
                // The registry value is passed unmapped, so "zhcn" is not turned into "zh-CN" here
                // and must equal a file name itself.
                ChangeLanguage(cultureInOS);
            }
        }

        public ResourceDictionary GetDefaultResourceDictionary(FrameworkElement root)
        {
            // Returns the first loaded dictionary, the one that seeded every key; root is not
            // used.
            return defaultLanguages.FirstOrDefault().Value.FirstOrDefault();

        }

        protected ILog Logger;
        #endregion
        #region 注册表帮助函数

        /// <summary>
        /// 设置标准语名
        /// </summary>
        /// <param name="name"></param>
        public void SetRegisterLanguageName(string name)
        {
            RegisterHelper helper = new RegisterHelper();

            // Writes "Inno Setup: Language" only when the configured key already exists; otherwise
            // it just logs the path.
            if (helper.IsExist(RegisterHelper.KeyType.HKEY_LOCAL_MACHINE, _languageRegistryPath))
            {
                helper.SetValue(RegisterHelper.KeyType.HKEY_LOCAL_MACHINE, _languageRegistryPath, "Inno Setup: Language", name);
            }
            else
            {
                Logger.Info(_languageRegistryPath + " is not found.");
            }
        }

        /// <summary>
        /// 取得源值
        /// </summary>
        /// <returns></returns>
        public string GetRegisterLanguageName()
        {
            // Stays empty when the registry key is absent.
            string cultureInOS = string.Empty;

            RegisterHelper helper = new RegisterHelper();
            if (helper.IsExist(RegisterHelper.KeyType.HKEY_LOCAL_MACHINE, _languageRegistryPath))
            {
                cultureInOS = helper.GetValue(RegisterHelper.KeyType.HKEY_LOCAL_MACHINE, _languageRegistryPath, "Inno Setup: Language");

            }

            return cultureInOS;
        }
        #endregion
    }
}
