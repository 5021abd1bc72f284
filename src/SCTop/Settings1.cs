/*
 * Keeps one per-user string, LastPath_PRJ, in a single shared settings object that all callers
 * reach through Default.
 */
namespace SCTop
{
    /// <summary>
    /// ユーザー設定です。LastPath_PRJ は終了時に cKS_MODEL.FormClosed が保存し、次の起動で Program.Main が読みます。
    /// </summary>
    internal sealed partial class Settings1 : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the one instance so its members can be used from several threads.
        /// </summary>
        private static Settings1 defaultInstance = ((Settings1)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings1())));

        public static Settings1 Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Empty until a value is saved; user scope keeps one value per user.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastPath_PRJ
        {
            get { return ((string)(this["LastPath_PRJ"])); }
            set { this["LastPath_PRJ"] = value; }
        }
    }
}
