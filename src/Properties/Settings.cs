using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing.Printing;

namespace PowerLoggerWin.Properties {
    
    
    // このクラスでは設定クラスでの特定のイベントを処理することができます:
    //  SettingsLoaded イベントは、設定値が読み込まれた後に発生します。
    //  SettingsSaving イベントは、設定値が保存される前に発生します。
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsLoaded += this.SettingsLoadedEventHandler;
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        private void SettingsLoadedEventHandler(object sender, SettingsLoadedEventArgs e) {
            // The page settings have no default. Where .NET's PrintDocument makes its own page
            // settings for a null, Mono's keeps the null, so a first start gets new ones here.
            if (AppPrinterPageSettingsGraph == null) {
                AppPrinterPageSettingsGraph = new PageSettings();
            }
            if (AppPrinterPageSettingsData == null) {
                AppPrinterPageSettingsData = new PageSettings();
            }
        }
        
        private void SettingsSavingEventHandler(object sender, CancelEventArgs e) {
            // Mono leaves a new PrinterSettings' Duplex at 0, which is no Duplex value, and the XML
            // serialization of the printer and page settings then throws; so does reading the
            // paper sizes of a printer that isn't installed. The first is saved as the printer's
            // default, the second isn't saved.
            if (!IsSavable(AppPrinterSettingsGraph)) {
                AppPrinterSettingsGraph = null;
            }
            if (!IsSavable(AppPrinterSettingsData)) {
                AppPrinterSettingsData = null;
            }
            if (AppPrinterPageSettingsGraph != null && !IsSavable(AppPrinterPageSettingsGraph.PrinterSettings)) {
                AppPrinterPageSettingsGraph = null;
            }
            if (AppPrinterPageSettingsData != null && !IsSavable(AppPrinterPageSettingsData.PrinterSettings)) {
                AppPrinterPageSettingsData = null;
            }
        }
        
        private static bool IsSavable(PrinterSettings printer) {
            if (printer == null || !printer.IsValid) {
                return false;
            }
            if (!Enum.IsDefined(typeof(Duplex), printer.Duplex)) {
                printer.Duplex = Duplex.Default;
            }
            return true;
        }
    }
}
