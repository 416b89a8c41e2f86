namespace CustomAction.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CustomAction.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   
        ///インストールエラー
        ///証明書とPort番号の紐づけに失敗しました。
        ///インストールを中断します。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ErrorBindCertToPort {
            get {
                return ResourceManager.GetString("ErrorBindCertToPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   
        ///アンインストールエラー
        ///証明書とPort番号の紐づけの削除に失敗しました。
        ///アンインストールを中断します。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ErrorCannotDeleteCertBoundPort {
            get {
                return ResourceManager.GetString("ErrorCannotDeleteCertBoundPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   
        ///アンインストールエラー
        ///証明書の削除に失敗しました。
        ///アンインストールを中断します。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ErrorCannotDeleteCertFromSSL {
            get {
                return ResourceManager.GetString("ErrorCannotDeleteCertFromSSL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   
        ///アンインストールエラー
        ///サービスの登録解除に失敗しました。
        ///アンインストールを中断します。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ErrorCannotDeleteService {
            get {
                return ResourceManager.GetString("ErrorCannotDeleteService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   
        ///ランタイムのインストールに失敗しました。
        ///インストールを中断します。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ErrorCannotInstallRuntime {
            get {
                return ResourceManager.GetString("ErrorCannotInstallRuntime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   
        ///アプリケーションの終了に失敗しました。
        ///インストールを中断します。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ErrorFinishApp {
            get {
                return ResourceManager.GetString("ErrorFinishApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   
        ///アンインストールエラー
        ///事前に設定されたSSLの削除に失敗しました。
        ///アンインストールを中断します。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ErrorFinishService {
            get {
                return ResourceManager.GetString("ErrorFinishService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   
        ///インストールエラー
        ///サービスの登録に失敗しました。
        ///インストールを中断します。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ErrorRegisterService {
            get {
                return ResourceManager.GetString("ErrorRegisterService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   
        ///インストールエラー
        ///SSL証明書の登録に失敗しました。
        ///インストールを中断します。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ErrorRegisterSSL {
            get {
                return ResourceManager.GetString("ErrorRegisterSSL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   
        ///インストールエラー
        ///サービスの起動に失敗しました。
        ///インストールを中断します。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ErrorStartService {
            get {
                return ResourceManager.GetString("ErrorStartService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   
        ///ランタイムのインストールに失敗しました。
        ///インストールを中断します。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ErrorStartTaskTrayApp {
            get {
                return ResourceManager.GetString("ErrorStartTaskTrayApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   
        ///インストールエラー
        ///サービス名が重複しています。インストールを中断したため、サービス名を変更する必要があります。に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ErrorUsedService {
            get {
                return ResourceManager.GetString("ErrorUsedService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   APIサーバが受け付けるポート番号{0} に関連するコードも置き換わります。　 同じポート番号を使用している場合は、それらを置き換える必要があるかもしれません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string InstallRuntime {
            get {
                return ResourceManager.GetString("InstallRuntime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポート番号は0～65535で指定してください　 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string PortNumberOutOfRange {
            get {
                return ResourceManager.GetString("PortNumberOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ランタイムをインストールしています　 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string ProgressInstallRuntime {
            get {
                return ResourceManager.GetString("ProgressInstallRuntime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポート番号を設定　 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SetPortNumber {
            get {
                return ResourceManager.GetString("SetPortNumber", resourceCulture);
            }
        }
    }
}
