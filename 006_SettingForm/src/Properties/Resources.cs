/*
 * Provides strongly typed access to the embedded resource set "SettingForm.Properties.Resources":
 * an application icon plus localized strings for confirmations, errors, completion notices and
 * status labels. Every accessor goes through the lazily created ResourceManager and passes the
 * static Culture override. When that override is null, lookups follow the calling thread's
 * CurrentUICulture. ResourceManager falls back from specific cultures to the neutral resources
 * before giving up on a key.
 */
namespace SettingForm.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Cached manager, null until the first read of ResourceManager creates it; all accessors
        /// below share this one instance.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture handed to every GetString/GetObject call; null means each lookup uses the
        /// calling thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// All members are static, so no instance is required; the attribute suppresses the
        /// code-analysis warning about this otherwise uncalled constructor.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Lazy creation without a lock: concurrent first reads can each build a manager,
                // and the last assignment is kept. Each one uses the same base name and assembly,
                // so lookups resolve the same resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded .resources name (root namespace,
                    // folder, file). If it does not, lookups throw
                    // MissingManifestResourceException instead of returning text.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SettingForm.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns the stored override as is; it stays null until something assigns it.
                return resourceCulture;
            }
            set {
                // The field is static, so a new value changes lookups for every caller in the
                // process. The thread's own culture is left untouched.
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Icon AppIcon {
            get {
                // GetObject returns null when the key is missing in every culture, and the cast
                // then yields a null icon. An entry of another type makes the cast throw
                // InvalidCastException.
                object obj = ResourceManager.GetObject("AppIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string ConfirmHttpsServerStopped {
            get {
                // GetString returns null when neither the selected culture nor the neutral
                // resources define the key. It throws InvalidOperationException if the entry
                // exists but is not a string; the same holds for each string accessor below.
                return ResourceManager.GetString("ConfirmHttpsServerStopped", resourceCulture);
            }
        }
        
        internal static string ConfirmNasDataDeleted {
            get {
                return ResourceManager.GetString("ConfirmNasDataDeleted", resourceCulture);
            }
        }
        
        internal static string ConfirmTitle {
            get {
                return ResourceManager.GetString("ConfirmTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Because this value is a resource rather than a constant, a satellite assembly can supply
        /// a different value per culture, exactly as it does for the message texts.
        /// </summary>
        internal static string CountryCode {
            get {
                return ResourceManager.GetString("CountryCode", resourceCulture);
            }
        }
        
        internal static string DataGridSetError {
            get {
                return ResourceManager.GetString("DataGridSetError", resourceCulture);
            }
        }
        
        internal static string DataNotFound {
            get {
                return ResourceManager.GetString("DataNotFound", resourceCulture);
            }
        }
        
        internal static string DbUpdateError {
            get {
                return ResourceManager.GetString("DbUpdateError", resourceCulture);
            }
        }
        
        internal static string DecodingFailure {
            get {
                return ResourceManager.GetString("DecodingFailure", resourceCulture);
            }
        }
        
        internal static string DeletePreviewMessage {
            get {
                return ResourceManager.GetString("DeletePreviewMessage", resourceCulture);
            }
        }
        
        internal static string DeletePreviewMessage2 {
            get {
                return ResourceManager.GetString("DeletePreviewMessage2", resourceCulture);
            }
        }
        
        internal static string EmptyErrorPortNumber {
            get {
                return ResourceManager.GetString("EmptyErrorPortNumber", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property name repeats the key verbatim, including its uppercase form. Renaming the
        /// property is harmless only if the key string still matches the .resx entry.
        /// </summary>
        internal static string ERROR_DESC_LENGTH {
            get {
                return ResourceManager.GetString("ERROR_DESC_LENGTH", resourceCulture);
            }
        }
        
        internal static string ERROR_DESC_UNUSABLE_CHARS {
            get {
                return ResourceManager.GetString("ERROR_DESC_UNUSABLE_CHARS", resourceCulture);
            }
        }
        
        internal static string ERROR_DESC_UNUSABLE_FIRST_CHARS {
            get {
                return ResourceManager.GetString("ERROR_DESC_UNUSABLE_FIRST_CHARS", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read performs a fresh lookup; ResourceManager keeps loaded resource sets per
        /// culture, so repeated reads do not reload the assembly resources.
        /// </summary>
        internal static string ErrorHttpsServerRestarted {
            get {
                return ResourceManager.GetString("ErrorHttpsServerRestarted", resourceCulture);
            }
        }
        
        internal static string ErrorHttpsServerStopped {
            get {
                return ResourceManager.GetString("ErrorHttpsServerStopped", resourceCulture);
            }
        }
        
        internal static string ErrorPortSetting {
            get {
                return ResourceManager.GetString("ErrorPortSetting", resourceCulture);
            }
        }
        
        internal static string ErrorTitle {
            get {
                return ResourceManager.GetString("ErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Title and message texts are separate keys, so each can be localized independently of the
        /// other.
        /// </summary>
        internal static string FinDbDeleted {
            get {
                return ResourceManager.GetString("FinDbDeleted", resourceCulture);
            }
        }
        
        internal static string FinDbDeletedTitle {
            get {
                return ResourceManager.GetString("FinDbDeletedTitle", resourceCulture);
            }
        }
        
        internal static string FinDbDescription1Updated {
            get {
                return ResourceManager.GetString("FinDbDescription1Updated", resourceCulture);
            }
        }
        
        internal static string FinDbSelectedTitle {
            get {
                return ResourceManager.GetString("FinDbSelectedTitle", resourceCulture);
            }
        }
        
        internal static string FinDbUpdated {
            get {
                return ResourceManager.GetString("FinDbUpdated", resourceCulture);
            }
        }
        
        internal static string FinDbUpdatedTitle {
            get {
                return ResourceManager.GetString("FinDbUpdatedTitle", resourceCulture);
            }
        }
        
        internal static string FinNotificationTitle {
            get {
                return ResourceManager.GetString("FinNotificationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key string keeps this exact spelling; the .resx entry must use the same spelling or
        /// the lookup returns null.
        /// </summary>
        internal static string FinPortNumberChenged {
            get {
                return ResourceManager.GetString("FinPortNumberChenged", resourceCulture);
            }
        }
        
        internal static string FinProcess {
            get {
                return ResourceManager.GetString("FinProcess", resourceCulture);
            }
        }
        
        internal static string FinUnSetWarning {
            get {
                return ResourceManager.GetString("FinUnSetWarning", resourceCulture);
            }
        }
        
        internal static string InputErrorTitle {
            get {
                return ResourceManager.GetString("InputErrorTitle", resourceCulture);
            }
        }
        
        internal static string PortNumberOutOfRange {
            get {
                return ResourceManager.GetString("PortNumberOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Status* keys are separate entries read the same way. A culture lacking one of them
        /// falls back to the neutral text for that key only.
        /// </summary>
        internal static string StatusNormal {
            get {
                return ResourceManager.GetString("StatusNormal", resourceCulture);
            }
        }
        
        internal static string StatusNotice {
            get {
                return ResourceManager.GetString("StatusNotice", resourceCulture);
            }
        }
        
        internal static string StatusNotManage {
            get {
                return ResourceManager.GetString("StatusNotManage", resourceCulture);
            }
        }
        
        internal static string StatusOff {
            get {
                return ResourceManager.GetString("StatusOff", resourceCulture);
            }
        }
        
        internal static string StatusWarn {
            get {
                return ResourceManager.GetString("StatusWarn", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last accessor; new entries follow the same pattern of a property whose key string equals
        /// the .resx name, read with resourceCulture.
        /// </summary>
        internal static string UnsetWarningConfirm {
            get {
                return ResourceManager.GetString("UnsetWarningConfirm", resourceCulture);
            }
        }
    }
}
