namespace ioexm {
    using System;
    
    
    /// <summary>
    ///   厳密に型指定されたリソース クラスです。文字列の検索などを行います。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringTbl {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringTbl() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ioexm.StringTbl", typeof(StringTbl).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべてのリソース ルックアップに対し、現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AddClickErrTitle {
            get {
                return ResourceManager.GetString("AddClickErrTitle", resourceCulture);
            }
        }
        
        internal static string AddClickSizeErr {
            get {
                return ResourceManager.GetString("AddClickSizeErr", resourceCulture);
            }
        }
        
        internal static string AnalogModule {
            get {
                return ResourceManager.GetString("AnalogModule", resourceCulture);
            }
        }
        
        internal static string BitModule {
            get {
                return ResourceManager.GetString("BitModule", resourceCulture);
            }
        }
        
        internal static string BitName {
            get {
                return ResourceManager.GetString("BitName", resourceCulture);
            }
        }
        
        internal static string Category_All {
            get {
                return ResourceManager.GetString("Category_All", resourceCulture);
            }
        }
        
        internal static string Category_Analog {
            get {
                return ResourceManager.GetString("Category_Analog", resourceCulture);
            }
        }
        
        internal static string Category_Bit {
            get {
                return ResourceManager.GetString("Category_Bit", resourceCulture);
            }
        }
        
        internal static string CentiUnit {
            get {
                return ResourceManager.GetString("CentiUnit", resourceCulture);
            }
        }
        
        internal static string Channel {
            get {
                return ResourceManager.GetString("Channel", resourceCulture);
            }
        }
        
        internal static string DigitalCenti {
            get {
                return ResourceManager.GetString("DigitalCenti", resourceCulture);
            }
        }
        
        internal static string DigitalCustom {
            get {
                return ResourceManager.GetString("DigitalCustom", resourceCulture);
            }
        }
        
        internal static string DigitalFahr {
            get {
                return ResourceManager.GetString("DigitalFahr", resourceCulture);
            }
        }
        
        internal static string DigitalKelv {
            get {
                return ResourceManager.GetString("DigitalKelv", resourceCulture);
            }
        }
        
        internal static string DigitalStd {
            get {
                return ResourceManager.GetString("DigitalStd", resourceCulture);
            }
        }
        
        internal static string DriverName {
            get {
                return ResourceManager.GetString("DriverName", resourceCulture);
            }
        }
        
        internal static string DrvNodeName {
            get {
                return ResourceManager.GetString("DrvNodeName", resourceCulture);
            }
        }
        
        internal static string Error001 {
            get {
                return ResourceManager.GetString("Error001", resourceCulture);
            }
        }
        
        internal static string Error002 {
            get {
                return ResourceManager.GetString("Error002", resourceCulture);
            }
        }
        
        internal static string Error003 {
            get {
                return ResourceManager.GetString("Error003", resourceCulture);
            }
        }
        
        internal static string Error004 {
            get {
                return ResourceManager.GetString("Error004", resourceCulture);
            }
        }
        
        internal static string Error005 {
            get {
                return ResourceManager.GetString("Error005", resourceCulture);
            }
        }
        
        internal static string Error006 {
            get {
                return ResourceManager.GetString("Error006", resourceCulture);
            }
        }
        
        internal static string FahrUnit {
            get {
                return ResourceManager.GetString("FahrUnit", resourceCulture);
            }
        }
        
        internal static string InName {
            get {
                return ResourceManager.GetString("InName", resourceCulture);
            }
        }
        
        internal static string InputRange {
            get {
                return ResourceManager.GetString("InputRange", resourceCulture);
            }
        }
        
        internal static string InputTypeA {
            get {
                return ResourceManager.GetString("InputTypeA", resourceCulture);
            }
        }
        
        internal static string InputTypeDF {
            get {
                return ResourceManager.GetString("InputTypeDF", resourceCulture);
            }
        }
        
        internal static string InputTypeIT {
            get {
                return ResourceManager.GetString("InputTypeIT", resourceCulture);
            }
        }
        
        internal static string InputTypeT {
            get {
                return ResourceManager.GetString("InputTypeT", resourceCulture);
            }
        }
        
        internal static string InputTypeV {
            get {
                return ResourceManager.GetString("InputTypeV", resourceCulture);
            }
        }
        
        internal static string ItDoes {
            get {
                return ResourceManager.GetString("ItDoes", resourceCulture);
            }
        }
        
        internal static string ItDoesntDo {
            get {
                return ResourceManager.GetString("ItDoesntDo", resourceCulture);
            }
        }
        
        internal static string KelvUnit {
            get {
                return ResourceManager.GetString("KelvUnit", resourceCulture);
            }
        }
        
        internal static string Level0Name {
            get {
                return ResourceManager.GetString("Level0Name", resourceCulture);
            }
        }
        
        internal static string Level1Name {
            get {
                return ResourceManager.GetString("Level1Name", resourceCulture);
            }
        }
        
        internal static string Level2Name {
            get {
                return ResourceManager.GetString("Level2Name", resourceCulture);
            }
        }
        
        internal static string NI {
            get {
                return ResourceManager.GetString("NI", resourceCulture);
            }
        }
        
        internal static string NTCPTC {
            get {
                return ResourceManager.GetString("NTCPTC", resourceCulture);
            }
        }
        
        internal static string NumInputError {
            get {
                return ResourceManager.GetString("NumInputError", resourceCulture);
            }
        }
        
        internal static string NumInvalidError {
            get {
                return ResourceManager.GetString("NumInvalidError", resourceCulture);
            }
        }
        
        internal static string NumLowHiError {
            get {
                return ResourceManager.GetString("NumLowHiError", resourceCulture);
            }
        }
        
        internal static string OKClickErrTitle {
            get {
                return ResourceManager.GetString("OKClickErrTitle", resourceCulture);
            }
        }
        
        internal static string OKClickSizeErr {
            get {
                return ResourceManager.GetString("OKClickSizeErr", resourceCulture);
            }
        }
        
        internal static string OutName {
            get {
                return ResourceManager.GetString("OutName", resourceCulture);
            }
        }
        
        internal static string Point {
            get {
                return ResourceManager.GetString("Point", resourceCulture);
            }
        }
        
        internal static string PointName {
            get {
                return ResourceManager.GetString("PointName", resourceCulture);
            }
        }
        
        internal static string PT {
            get {
                return ResourceManager.GetString("PT", resourceCulture);
            }
        }
        
        internal static string PT100 {
            get {
                return ResourceManager.GetString("PT100", resourceCulture);
            }
        }
        
        internal static string Range {
            get {
                return ResourceManager.GetString("Range", resourceCulture);
            }
        }
        
        internal static string RangeA {
            get {
                return ResourceManager.GetString("RangeA", resourceCulture);
            }
        }
        
        internal static string RangeA0_20 {
            get {
                return ResourceManager.GetString("RangeA0_20", resourceCulture);
            }
        }
        
        internal static string RangeD {
            get {
                return ResourceManager.GetString("RangeD", resourceCulture);
            }
        }
        
        internal static string RangeJ {
            get {
                return ResourceManager.GetString("RangeJ", resourceCulture);
            }
        }
        
        internal static string RangeK {
            get {
                return ResourceManager.GetString("RangeK", resourceCulture);
            }
        }
        
        internal static string RangeNi {
            get {
                return ResourceManager.GetString("RangeNi", resourceCulture);
            }
        }
        
        internal static string RangeNi1000 {
            get {
                return ResourceManager.GetString("RangeNi1000", resourceCulture);
            }
        }
        
        internal static string RangeNtc {
            get {
                return ResourceManager.GetString("RangeNtc", resourceCulture);
            }
        }
        
        internal static string RangePt {
            get {
                return ResourceManager.GetString("RangePt", resourceCulture);
            }
        }
        
        internal static string RangePt1000 {
            get {
                return ResourceManager.GetString("RangePt1000", resourceCulture);
            }
        }
        
        internal static string RangePtc {
            get {
                return ResourceManager.GetString("RangePtc", resourceCulture);
            }
        }
        
        internal static string RangeT {
            get {
                return ResourceManager.GetString("RangeT", resourceCulture);
            }
        }
        
        internal static string RangeV {
            get {
                return ResourceManager.GetString("RangeV", resourceCulture);
            }
        }
        
        internal static string RangeVm10_10 {
            get {
                return ResourceManager.GetString("RangeVm10_10", resourceCulture);
            }
        }
        
        internal static string Rely {
            get {
                return ResourceManager.GetString("Rely", resourceCulture);
            }
        }
        
        internal static string ScantimeWarning {
            get {
                return ResourceManager.GetString("ScantimeWarning", resourceCulture);
            }
        }
        
        internal static string SetupNon {
            get {
                return ResourceManager.GetString("SetupNon", resourceCulture);
            }
        }
        
        internal static string Sink {
            get {
                return ResourceManager.GetString("Sink", resourceCulture);
            }
        }
        
        internal static string SinkSource {
            get {
                return ResourceManager.GetString("SinkSource", resourceCulture);
            }
        }
        
        internal static string SinkSourceAC {
            get {
                return ResourceManager.GetString("SinkSourceAC", resourceCulture);
            }
        }
        
        internal static string Source {
            get {
                return ResourceManager.GetString("Source", resourceCulture);
            }
        }
        
        internal static string Thermo {
            get {
                return ResourceManager.GetString("Thermo", resourceCulture);
            }
        }
        
        internal static string TypeChangeErr {
            get {
                return ResourceManager.GetString("TypeChangeErr", resourceCulture);
            }
        }
        
        internal static string TypeChangeErrTitle {
            get {
                return ResourceManager.GetString("TypeChangeErrTitle", resourceCulture);
            }
        }
        
        internal static string UnsupportModule {
            get {
                return ResourceManager.GetString("UnsupportModule", resourceCulture);
            }
        }
        
        internal static string VarType {
            get {
                return ResourceManager.GetString("VarType", resourceCulture);
            }
        }
        
        internal static string Volt0_10Ampere0_20 {
            get {
                return ResourceManager.GetString("Volt0_10Ampere0_20", resourceCulture);
            }
        }
        
        internal static string VoltAmpere {
            get {
                return ResourceManager.GetString("VoltAmpere", resourceCulture);
            }
        }
        
        internal static string Voltm10_10 {
            get {
                return ResourceManager.GetString("Voltm10_10", resourceCulture);
            }
        }
        
        internal static string Warning006 {
            get {
                return ResourceManager.GetString("Warning006", resourceCulture);
            }
        }
        
        internal static string WordName {
            get {
                return ResourceManager.GetString("WordName", resourceCulture);
            }
        }
    }
}
