/*
 * Wraps one BLE characteristic for a bound view. It shows the characteristic's bytes as spaced hex
 * and as two text decodings, reads the value on demand or subscribes to device notifications, and
 * holds a large set of change-notifying state properties. Both ReadValueAsync and the ValueUpdated
 * handler end in the virtual UpdateValues. Here that method only re-raises the three computed
 * value properties, and a derived class decodes the bytes into the state properties from there.
 * Characteristic is the shared state every path reads, so it must be assigned before reading or
 * subscribing. Apart from display_ph_setpoint, no stored state property recomputes another, so
 * whatever sets them keeps related fields consistent.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Library_BLE_Xamarin.Controllers;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Extensions;
using Library_BLE_Xamarin.Config;
using Library_BLE_Xamarin.Services;
using Xamarin.Forms;
using XLabs.Ioc;
using MvvmCross.Platform;
using Rg.Plugins.Popup.Services;
using Library_BLE_Xamarin.Views;
using System.Net.Http;
using Library_BLE_Xamarin.Models;
using Plugin.BLE;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;

namespace Library_BLE_Xamarin.ViewModels.BLE
{
    public partial class CharacteristicDetailViewModel : BaseViewModel
    {
        // --- BLE Characteristic ---
        public ICharacteristic Characteristic { get; set; }

        /// <summary>
        /// Null when either Characteristic or its Value is null. Otherwise the dash separators are
        /// turned into spaces, so the bytes 0x1A, 0x2B shown as "1A-2B" become "1A 2B".
        /// </summary>
        public string CharacteristicValue => Characteristic?.Value?.ToHexString().Replace("-", " ");
        /// <summary>
        /// This is built from the spaced hex string above, so it depends on that format. It is
        /// recomputed on every read, and gets a null input whenever CharacteristicValue is null.
        /// </summary>
        public string CharacteristicValueHexToAscii => MainController.Formula.HexToAscii(CharacteristicValue);
        /// <summary>
        /// This passes Value's bytes as space-separated decimal numbers, and passes null when
        /// Characteristic or Value is null.
        /// </summary>
        public string CharacteristicValueDecToAscii => MainController.Formula.DecToAscii(Characteristic?.Value == null ? null : string.Join(" ", Characteristic.Value));

        //Read characteristic value
        public async Task ReadValueAsync()
        {
            // A missing characteristic ends the call without UpdateValues, so the bound value text
            // keeps what it showed before. Nothing is thrown and no pause happens.
            if (Characteristic == null)
            {
                return;
            }
            // The single try covers the read, the refresh and the pause. If ReadAsync fails,
            // UpdateValues is skipped and the old value stays on screen. An exception thrown by an
            // overriding UpdateValues is also caught below.
            try
            {
                // The value must be read before UpdateValues runs. Otherwise the bindings would
                // re-read the previous value.
                await Characteristic.ReadAsync();
                // The UI is refreshed before the platform pause, so the new value shows at once.
                // The pause only delays the return to the caller.
                UpdateValues();

                // Callers that chain several reads wait for this pause before issuing the next
                // one. iOS waits 1000 ms and Android 10 ms. Any other platform returns at once.
                if (Device.RuntimePlatform == Device.iOS)
                {
                   // Example: a caller that reads five characteristics in a row on iOS spends at
                   // least five seconds in these pauses alone.
                   await Task.Delay(1000);
                }
                else if (Device.RuntimePlatform == Device.Android)
                {
                    // On Android the pause is short, so ten chained reads add only about 100 ms of
                    // waiting.
                    await Task.Delay(10);
                }
            }
            catch (Exception e)
            {
                // The exception is swallowed here. A caller awaiting this method sees it complete
                // normally.
                Mvx.Trace(e.Message);
            }
        }

        /// <summary>
        /// Subscribes to value notifications and asks the device to start sending them.
        /// Characteristic must already be set, because there is no null check here.
        /// </summary>
        public async Task StartUpdates()
        {
            // With a null Characteristic, the subscription line throws a NullReferenceException.
            // The catch below turns it into the error dialog instead of letting it reach the
            // caller.
            try
            {
                // The handler is attached before notifications are started, so an update that
                // arrives right after StartUpdatesAsync is not lost. Each call adds the handler
                // again, so calling this twice runs UpdateValues twice per notification. If
                // StartUpdatesAsync throws, the handler stays attached.
                Characteristic.ValueUpdated += CharacteristicOnValueUpdated;
                // The await covers only the start of notifications. Values that arrive afterwards
                // reach CharacteristicOnValueUpdated, not this method.
                await Characteristic.StartUpdatesAsync();
            }
            catch (Exception e)
            {
                // Errors are shown to the user for 2000 ms rather than rethrown.
                MainController.UserDialogs.ShowError(e.Message, 2000);
            }
        }

        /// <summary>
        /// Every notification re-raises the bound value properties. The event args are not used,
        /// because the new value is read back from Characteristic.
        /// </summary>
        private void CharacteristicOnValueUpdated(object sender, CharacteristicUpdatedEventArgs characteristicUpdatedEventArgs)
        {
            // UpdateValues is virtual, so a notification runs the derived decoder too, the same
            // way ReadValueAsync does after a read.
            UpdateValues();
        }

        /// <summary>
        /// Derived view models override this to also decode the value into the state properties
        /// below. An override must still raise these three notifications, or the raw hex and text
        /// views go stale.
        /// </summary>
        public virtual void UpdateValues()
        {
            // CharacteristicValue has no setter, so raising its name is the only way bindings
            // learn that Characteristic.Value changed. Bindings then call the getter, which
            // formats the hex text again.
            RaisePropertyChanged(() => CharacteristicValue);
            // For bytes 0x41 and 0x42 this getter turns "41 42" into "AB". HexToAscii strips the
            // spaces before it pairs the digits.
            RaisePropertyChanged(() => CharacteristicValueHexToAscii);
            // The decimal path skips the hex step. Bytes 65 and 66 are joined as "65 66" and also
            // give "AB", the same text the hex path produces for them.
            RaisePropertyChanged(() => CharacteristicValueDecToAscii);
        }

        /// <summary>
        /// This is empty here and exists for subclasses to override.
        /// </summary>
        public virtual void DemoMode()
        {

        }

        /// <summary>
        /// Every property below follows the same rule: the change is raised only when the new value
        /// differs. Repeated identical notifications therefore cause no binding refresh. Strings
        /// compare by content and enums by value. For doubles the comparison is exact, so 0.1 + 0.2
        /// counts as a change from 0.3, and NaN is always treated as changed.
        /// </summary>
        private string _mode_fct1;
        /// <summary>
        /// This stores the text exactly as set. Nothing here parses it into MF_FILT or the other
        /// modes, and a change from null to "" counts as a change and notifies.
        /// </summary>
        public string mode_fct1
        {
            // Getters return the stored field and do no work, so reading a property during binding
            // never touches the characteristic or the formula controller.
            get { return _mode_fct1; }
            // The string != operator compares ordinal content, so "On" and "ON" are different
            // values and each assignment between them notifies.
            set { if (value != _mode_fct1) { _mode_fct1 = value; RaisePropertyChanged(() => mode_fct1); } }
        }

        /// <summary>
        /// Each function has both an enum mode and an int index. The setters do not keep the two in
        /// sync, so whoever sets one must set the other.
        /// </summary>
        private ModesFct _mf_filt;
        /// <summary>
        /// A ModesFct field starts at the enum's zero value. If the first decoded mode equals that
        /// value, no notification is raised, and a view bound earlier already reads the same value.
        /// </summary>
        public ModesFct MF_FILT
		{
            get { return _mf_filt; }
            // Get_4_Fct_Modes and Get_7_Fct_Modes both return ModesFct, so either width of bit
            // field can be assigned here. Unknown patterns arrive as OFF.
            set { if (value != _mf_filt) { _mf_filt = value; RaisePropertyChanged(() => MF_FILT); } }
        }

        private int __mf_filt_index;
        /// <summary>
        /// Only the int is compared. If MF_FILT changes while the index value stays the same, only
        /// MF_FILT notifies and an index-bound picker does not move.
        /// </summary>
        public int MF_FILT_index
        {
            get { return __mf_filt_index; }
            // A two-way binding that writes back the value it just read reaches this setter with
            // an equal value, so no second notification follows.
            set { if (value != __mf_filt_index) { __mf_filt_index = value; RaisePropertyChanged(() => MF_FILT_index); } }
        }

        /// <summary>
        /// These flags are set independently of MF_FILT. Nothing here keeps them consistent with
        /// the mode.
        /// </summary>
        private bool _is_MF_FILT_PROG;
        /// <summary>
        /// Is_MF_FILT_PROG and Is_MF_FILT_AUTO can both be true at once, since neither setter
        /// checks the other.
        /// </summary>
        public bool Is_MF_FILT_PROG
        {
            get { return _is_MF_FILT_PROG; }
            set { if (value != _is_MF_FILT_PROG) { _is_MF_FILT_PROG = value; RaisePropertyChanged(() => Is_MF_FILT_PROG); } }
        }

        private bool _is_MF_FILT_AUTO;
        /// <summary>
        /// A view bound to this flag stays as it is after MF_FILT changes, until the flag itself is
        /// set.
        /// </summary>
        public bool Is_MF_FILT_AUTO
        {
            get { return _is_MF_FILT_AUTO; }
            set { if (value != _is_MF_FILT_AUTO) { _is_MF_FILT_AUTO = value; RaisePropertyChanged(() => Is_MF_FILT_AUTO); } }
        }

        
        private ModesFct _mf_proj;
        /// <summary>
        /// MF_PROJ repeats the MF_FILT layout: an enum, an index and two flags, each of which
        /// notifies only for itself.
        /// </summary>
        public ModesFct MF_PROJ
        {
            get { return _mf_proj; }
            set { if (value != _mf_proj) { _mf_proj = value; RaisePropertyChanged(() => MF_PROJ); } }
        }

        private int _mf_proj_index;
        /// <summary>
        /// MF_PROJ_index accepts any int. A value outside a picker's item count is stored and
        /// raised as given.
        /// </summary>
        public int MF_PROJ_index
        {
            get { return _mf_proj_index; }
            set { if (value != _mf_proj_index) { _mf_proj_index = value; RaisePropertyChanged(() => MF_PROJ_index); } }
        }

        private bool _is_MF_PROJ_PROG;
        /// <summary>
        /// Setting this flag does not touch Is_MF_PROJ_AUTO, and setting that one does not touch
        /// this.
        /// </summary>
        public bool Is_MF_PROJ_PROG
        {
            get { return _is_MF_PROJ_PROG; }
            set { if (value != _is_MF_PROJ_PROG) { _is_MF_PROJ_PROG = value; RaisePropertyChanged(() => Is_MF_PROJ_PROG); } }
        }

        private bool _is_MF_PROJ_AUTO;
        /// <summary>
        /// Like every bool here, this starts false. A first decode that leaves it false raises
        /// nothing, and a view bound before then already reads false.
        /// </summary>
        public bool Is_MF_PROJ_AUTO
        {
            get { return _is_MF_PROJ_AUTO; }
            set { if (value != _is_MF_PROJ_AUTO) { _is_MF_PROJ_AUTO = value; RaisePropertyChanged(() => Is_MF_PROJ_AUTO); } }
        }

        /// <summary>
        /// The electrolysis mode exists in three variants: the base one and the _5 and _6 ones.
        /// Each has its own index, and nothing links them here.
        /// </summary>
        private ModesFct _MF_ELYS;
        /// <summary>
        /// Being a ModesFct, this can hold CHOC or REG. Get_7_Fct_Modes can return those two, but
        /// the two-bit Get_4_Fct_Modes cannot.
        /// </summary>
        public ModesFct MF_ELYS
        {
            get { return _MF_ELYS; }
            set { if (value != _MF_ELYS) { _MF_ELYS = value; RaisePropertyChanged(() => MF_ELYS); } }
        }

        private int _MF_ELYS_index;
        /// <summary>
        /// MF_ELYS_index is set and raised on its own and has no link to MF_ELYS_5_index or
        /// MF_ELYS_6_index.
        /// </summary>
        public int MF_ELYS_index
        {
            get { return _MF_ELYS_index; }
            set { if (value != _MF_ELYS_index) { _MF_ELYS_index = value; RaisePropertyChanged(() => MF_ELYS_index); } }
        }

        private ModesFct _MF_ELYS_5;
        /// <summary>
        /// The _5 variant has its own field, so a view bound to MF_ELYS does not see changes made
        /// here, and the reverse.
        /// </summary>
        public ModesFct MF_ELYS_5
        {
            get { return _MF_ELYS_5; }
            set { if (value != _MF_ELYS_5) { _MF_ELYS_5 = value; RaisePropertyChanged(() => MF_ELYS_5); } }
        }

        private int _MF_ELYS_5_index;
        public int MF_ELYS_5_index
        {
            get { return _MF_ELYS_5_index; }
            set { if (value != _MF_ELYS_5_index) { _MF_ELYS_5_index = value; RaisePropertyChanged(() => MF_ELYS_5_index); } }
        }


        private ModesFct _MF_ELYS_6;
        /// <summary>
        /// The same holds for _6. Reading MF_ELYS_6 never falls back to MF_ELYS or MF_ELYS_5.
        /// </summary>
        public ModesFct MF_ELYS_6
        {
            get { return _MF_ELYS_6; }
            set { if (value != _MF_ELYS_6) { _MF_ELYS_6 = value; RaisePropertyChanged(() => MF_ELYS_6); } }
        }

        private int _MF_ELYS_6_index;
        public int MF_ELYS_6_index
        {
            get { return _MF_ELYS_6_index; }
            set { if (value != _MF_ELYS_6_index) { _MF_ELYS_6_index = value; RaisePropertyChanged(() => MF_ELYS_6_index); } }
        }

        private bool _MF_ELYS_is_REG;
        /// <summary>
        /// This flag is not computed from MF_ELYS. Setting MF_ELYS to REG leaves it false until it
        /// is set too.
        /// </summary>
        public bool MF_ELYS_is_REG
        {
            get { return _MF_ELYS_is_REG; }
            set { if (value != _MF_ELYS_is_REG) { _MF_ELYS_is_REG = value; RaisePropertyChanged(() => MF_ELYS_is_REG); } }
        }

        /// <summary>
        /// This is a separate stored flag, not computed from MF_ELYS_is_REG. Both must be set by
        /// the decoder.
        /// </summary>
        private bool _MF_ELYS_is_OFF_or_REG;
        public bool MF_ELYS_is_OFF_or_REG
        {
            get { return _MF_ELYS_is_OFF_or_REG; }
            set { if (value != _MF_ELYS_is_OFF_or_REG) { _MF_ELYS_is_OFF_or_REG = value; RaisePropertyChanged(() => MF_ELYS_is_OFF_or_REG); } }
        }

        private ModespH _MF_RPH;
        /// <summary>
        /// This takes ModespH, the type Get_4_pH_Modes returns, where null and "00" both give OFF.
        /// </summary>
        public ModespH MF_RPH
        {
            get { return _MF_RPH; }
            // display_ph_setpoint is derived from MF_RPH, so its change is raised here too.
            // Without that, a setpoint field bound to it would not appear or hide when the mode
            // changes.
            set { if (value != _MF_RPH) { _MF_RPH = value; RaisePropertyChanged(() => MF_RPH); RaisePropertyChanged(() => display_ph_setpoint); } }
        }

        private int _MF_RPH_index;
        public int MF_RPH_index
        {
            get { return _MF_RPH_index; }
            // The index setter also raises display_ph_setpoint. That property only reads MF_RPH,
            // so this only helps when MF_RPH is set as well.
            set { if (value != _MF_RPH_index) { _MF_RPH_index = value; RaisePropertyChanged(() => MF_RPH_index); RaisePropertyChanged(() => display_ph_setpoint); } }
        }

        /// <summary>
        /// True only for the pH_minus and pH_plus modes. Every other ModespH value hides the
        /// setpoint.
        /// </summary>
        public bool display_ph_setpoint => MF_RPH == ModespH.pH_minus || MF_RPH == ModespH.pH_plus;

        private string _mode_fct2;
        /// <summary>
        /// mode_fct2 is a second raw mode string next to mode_fct1. The two are independent, and
        /// neither feeds the enum properties.
        /// </summary>
        public string mode_fct2
        {
            get { return _mode_fct2; }
            set { if (value != _mode_fct2) { _mode_fct2 = value; RaisePropertyChanged(() => mode_fct2); } }
        }

        private ModesFct _mf_aux1;
        /// <summary>
        /// MF_AUX1 has the same enum, index and PROG and AUTO flags as MF_FILT, while MF_AUX2
        /// further down has only an enum and an index.
        /// </summary>
        public ModesFct MF_AUX1
        {
            get { return _mf_aux1; }
            set { if (value != _mf_aux1) { _mf_aux1 = value; RaisePropertyChanged(() => MF_AUX1); } }
        }

        private int _mf_aux1_index;
        public int MF_AUX1_index
        {
            get { return _mf_aux1_index; }
            set { if (value != _mf_aux1_index) { _mf_aux1_index = value; RaisePropertyChanged(() => MF_AUX1_index); } }
        }

        private bool _is_MF_AUX1_PROG;
        public bool Is_MF_AUX1_PROG
        {
            get { return _is_MF_AUX1_PROG; }
            set { if (value != _is_MF_AUX1_PROG) { _is_MF_AUX1_PROG = value; RaisePropertyChanged(() => Is_MF_AUX1_PROG); } }
        }

        private bool _is_MF_AUX1_AUTO;
        public bool Is_MF_AUX1_AUTO
        {
            get { return _is_MF_AUX1_AUTO; }
            set { if (value != _is_MF_AUX1_AUTO) { _is_MF_AUX1_AUTO = value; RaisePropertyChanged(() => Is_MF_AUX1_AUTO); } }
        }

        private ModesFct _mf_aux2;
        /// <summary>
        /// MF_AUX2 has no PROG or AUTO flag here, so a view that needs one must compare MF_AUX2
        /// itself.
        /// </summary>
        public ModesFct MF_AUX2
        {
            get { return _mf_aux2; }
            set { if (value != _mf_aux2) { _mf_aux2 = value; RaisePropertyChanged(() => MF_AUX2); } }
        }

        private int _mf_aux2_index;
        /// <summary>
        /// Like the other indexes, this accepts negative values too. A picker's -1 for no selection
        /// is stored and raised.
        /// </summary>
        public int MF_AUX2_index
        {
            get { return _mf_aux2_index; }
            set { if (value != _mf_aux2_index) { _mf_aux2_index = value; RaisePropertyChanged(() => MF_AUX2_index); } }
        }

        private string _vit_prgf;
        /// <summary>
        /// vit_prgf is a string, and this class never parses it.
        /// </summary>
        public string vit_prgf
        {
            get { return _vit_prgf; }
            set { if (value != _vit_prgf) { _vit_prgf = value; RaisePropertyChanged(() => vit_prgf); } }
        }

        private string _el_choc;
        /// <summary>
        /// el_choc is also a string even though values near it are numeric, so any arithmetic on it
        /// needs parsing first.
        /// </summary>
        public string el_choc
        {
            get { return _el_choc; }
            set { if (value != _el_choc) { _el_choc = value; RaisePropertyChanged(() => el_choc); } }
        }

        /// <summary>
        /// Each schedule slot (p1 to p3, prj, ax1, ax2, ely) keeps its time three ways: a display
        /// string, whole hours as an int, and a half-hour count as a double. These are separate
        /// fields with no conversion between them, so a decoder must update all three together. In
        /// a half-hour count, 14:30 would be 29.
        /// </summary>
        private string _p1_on;
        /// <summary>
        /// p1_on is compared as text, so "8:00" and "08:00" would count as different values and
        /// both notify.
        /// </summary>
        public string p1_on
        {
            get { return _p1_on; }
            set { if (value != _p1_on) { _p1_on = value; RaisePropertyChanged(() => p1_on); } }
        }

        private int _p1_on_fullfhours;
        /// <summary>
        /// An int keeps whole numbers only. If whole hours are stored here, 14:30 becomes 14, and
        /// only the half-hour double keeps the half.
        /// </summary>
        public int p1_on_fullfhours
        {
            get { return _p1_on_fullfhours; }
            set { if (value != _p1_on_fullfhours) { _p1_on_fullfhours = value; RaisePropertyChanged(() => p1_on_fullfhours); } }
        }

        private double _p1_on_halfhours;
        /// <summary>
        /// The double can hold negative values such as the -0.5 that BinaryToHalfHours returns for
        /// the all-ones marker, so code that reads this field should expect them.
        /// </summary>
        public double p1_on_halfhours
        {
            get { return _p1_on_halfhours; }
            set { if (value != _p1_on_halfhours) { _p1_on_halfhours = value; RaisePropertyChanged(() => p1_on_halfhours); } }
        }

        private string _p1_auto_off;
        /// <summary>
        /// p1_auto_off exists only as text. Unlike p1_on and p1_off, it has no int or half-hour
        /// field.
        /// </summary>
        public string p1_auto_off
        {
            get { return _p1_auto_off; }
            set { if (value != _p1_auto_off) { _p1_auto_off = value; RaisePropertyChanged(() => p1_auto_off); } }
        }

        private string _p1_off;
        public string p1_off
        {
            get { return _p1_off; }
            set { if (value != _p1_off) { _p1_off = value; RaisePropertyChanged(() => p1_off); } }
        }

        private int _p1_off_fullfhours;
        /// <summary>
        /// Because this is compared as an int, it can stay unchanged while p1_off_halfhours moves
        /// from 28 to 29. In that case only the half-hour field notifies.
        /// </summary>
        public int p1_off_fullfhours
        {
            get { return _p1_off_fullfhours; }
            set { if (value != _p1_off_fullfhours) { _p1_off_fullfhours = value; RaisePropertyChanged(() => p1_off_fullfhours); } }
        }

        private double _p1_off_halfhours;
        public double p1_off_halfhours
        {
            get { return _p1_off_halfhours; }
            set { if (value != _p1_off_halfhours) { _p1_off_halfhours = value; RaisePropertyChanged(() => p1_off_halfhours); } }
        }

        private string _p2_on;
        /// <summary>
        /// The p2 group mirrors p1 without an auto_off text. Whether its off time shows is governed
        /// by p2_off_isvisible further down, which is set separately.
        /// </summary>
        public string p2_on
        {
            get { return _p2_on; }
            set { if (value != _p2_on) { _p2_on = value; RaisePropertyChanged(() => p2_on); } }
        }

        private int _p2_on_fullfhours;
        public int p2_on_fullfhours
        {
            get { return _p2_on_fullfhours; }
            set { if (value != _p2_on_fullfhours) { _p2_on_fullfhours = value; RaisePropertyChanged(() => p2_on_fullfhours); } }
        }

        private double _p2_on_halfhours;
        public double p2_on_halfhours
        {
            get { return _p2_on_halfhours; }
            set { if (value != _p2_on_halfhours) { _p2_on_halfhours = value; RaisePropertyChanged(() => p2_on_halfhours); } }
        }

        private string _p2_off;
        public string p2_off
        {
            get { return _p2_off; }
            set { if (value != _p2_off) { _p2_off = value; RaisePropertyChanged(() => p2_off); } }
        }

        private int _p2_off_fullfhours;
        /// <summary>
        /// Both p2_off numeric fields start at 0, so a decoded 0 for either raises nothing the
        /// first time it is set.
        /// </summary>
        public int p2_off_fullfhours
        {
            get { return _p2_off_fullfhours; }
            set { if (value != _p2_off_fullfhours) { _p2_off_fullfhours = value; RaisePropertyChanged(() => p2_off_fullfhours); } }
        }

        private double _p2_off_halfhours;
        public double p2_off_halfhours
        {
            get { return _p2_off_halfhours; }
            set { if (value != _p2_off_halfhours) { _p2_off_halfhours = value; RaisePropertyChanged(() => p2_off_halfhours); } }
        }

        /// <summary>
        /// These visibility flags are stored, not derived from the p2 and p3 times. They only
        /// change when set explicitly.
        /// </summary>
        private bool _p2_off_isvisible;
        public bool p2_off_isvisible
        {
            get { return _p2_off_isvisible; }
            set { if (value != _p2_off_isvisible) { _p2_off_isvisible = value; RaisePropertyChanged(() => p2_off_isvisible); } }
        }

        private bool _p3_isvisible;
        /// <summary>
        /// p3_isvisible and p3_off_isvisible are separate flags, and one can be true while the
        /// other is false.
        /// </summary>
        public bool p3_isvisible
        {
            get { return _p3_isvisible; }
            set { if (value != _p3_isvisible) { _p3_isvisible = value; RaisePropertyChanged(() => p3_isvisible); } }
        }

        private bool _p3_off_isvisible;
        public bool p3_off_isvisible
        {
            get { return _p3_off_isvisible; }
            set { if (value != _p3_off_isvisible) { _p3_off_isvisible = value; RaisePropertyChanged(() => p3_off_isvisible); } }
        }

        private string _p3_on;
        /// <summary>
        /// As with p1 and p2, the p3 fields are set and raised one at a time. A view can therefore
        /// briefly show the new text next to an old half-hour value.
        /// </summary>
        public string p3_on
        {
            get { return _p3_on; }
            set { if (value != _p3_on) { _p3_on = value; RaisePropertyChanged(() => p3_on); } }
        }

        private int _p3_on_fullfhours;
        public int p3_on_fullfhours
        {
            get { return _p3_on_fullfhours; }
            set { if (value != _p3_on_fullfhours) { _p3_on_fullfhours = value; RaisePropertyChanged(() => p3_on_fullfhours); } }
        }

        private double _p3_on_halfhours;
        public double p3_on_halfhours
        {
            get { return _p3_on_halfhours; }
            set { if (value != _p3_on_halfhours) { _p3_on_halfhours = value; RaisePropertyChanged(() => p3_on_halfhours); } }
        }

        private string _p3_off;
        public string p3_off
        {
            get { return _p3_off; }
            set { if (value != _p3_off) { _p3_off = value; RaisePropertyChanged(() => p3_off); } }
        }

        private int _p3_off_fullfhours;
        public int p3_off_fullfhours
        {
            get { return _p3_off_fullfhours; }
            set { if (value != _p3_off_fullfhours) { _p3_off_fullfhours = value; RaisePropertyChanged(() => p3_off_fullfhours); } }
        }

        private double _p3_off_halfhours;
        public double p3_off_halfhours
        {
            get { return _p3_off_halfhours; }
            set { if (value != _p3_off_halfhours) { _p3_off_halfhours = value; RaisePropertyChanged(() => p3_off_halfhours); } }
        }

        private string _prj_on;
        /// <summary>
        /// The prj, ax1, ax2 and ely groups spell the int field "fullhours", while the p1 to p3
        /// groups spell it "fullfhours". Bindings must use the exact names.
        /// </summary>
        public string prj_on
        {
            get { return _prj_on; }
            set { if (value != _prj_on) { _prj_on = value; RaisePropertyChanged(() => prj_on); } }
        }

        private int _prj_on_fullhours;
        public int prj_on_fullhours
        {
            get { return _prj_on_fullhours; }
            set { if (value != _prj_on_fullhours) { _prj_on_fullhours = value; RaisePropertyChanged(() => prj_on_fullhours); } }
        }

        private double _prj_on_halfhours;
        public double prj_on_halfhours
        {
            get { return _prj_on_halfhours; }
            set { if (value != _prj_on_halfhours) { _prj_on_halfhours = value; RaisePropertyChanged(() => prj_on_halfhours); } }
        }

        private string _prj_off;
        public string prj_off
        {
            get { return _prj_off; }
            set { if (value != _prj_off) { _prj_off = value; RaisePropertyChanged(() => prj_off); } }
        }

        private int _prj_off_fullhours;
        public int prj_off_fullhours
        {
            get { return _prj_off_fullhours; }
            set { if (value != _prj_off_fullhours) { _prj_off_fullhours = value; RaisePropertyChanged(() => prj_off_fullhours); } }
        }

        private double _prj_off_halfhours;
        public double prj_off_halfhours
        {
            get { return _prj_off_halfhours; }
            set { if (value != _prj_off_halfhours) { _prj_off_halfhours = value; RaisePropertyChanged(() => prj_off_halfhours); } }
        }

        private string _prj_auto_on;
        /// <summary>
        /// prj_auto_on and prj_auto_off exist only as text. prj_auto further down is a separate
        /// text with its own half-hour value.
        /// </summary>
        public string prj_auto_on
        {
            get { return _prj_auto_on; }
            set { if (value != _prj_auto_on) { _prj_auto_on = value; RaisePropertyChanged(() => prj_auto_on); } }
        }

        private string _prj_auto_off;
        public string prj_auto_off
        {
            get { return _prj_auto_off; }
            set { if (value != _prj_auto_off) { _prj_auto_off = value; RaisePropertyChanged(() => prj_auto_off); } }
        }

        private string _ax1_on;
        /// <summary>
        /// The ax1 group uses the ax1 prefix, while aux1_auto_off and aux1_clc use aux1. Each
        /// binding path must match the name as spelled.
        /// </summary>
        public string ax1_on
        {
            get { return _ax1_on; }
            set { if (value != _ax1_on) { _ax1_on = value; RaisePropertyChanged(() => ax1_on); } }
        }

        private int _ax1_on_fullhours;
        public int ax1_on_fullhours
        {
            get { return _ax1_on_fullhours; }
            set { if (value != _ax1_on_fullhours) { _ax1_on_fullhours = value; RaisePropertyChanged(() => ax1_on_fullhours); } }
        }

        private double _ax1_on_halfhours;
        public double ax1_on_halfhours
        {
            get { return _ax1_on_halfhours; }
            set { if (value != _ax1_on_halfhours) { _ax1_on_halfhours = value; RaisePropertyChanged(() => ax1_on_halfhours); } }
        }

        private string _ax1_off;
        public string ax1_off
        {
            get { return _ax1_off; }
            set { if (value != _ax1_off) { _ax1_off = value; RaisePropertyChanged(() => ax1_off); } }
        }

        private int _ax1_off_fullhours;
        public int ax1_off_fullhours
        {
            get { return _ax1_off_fullhours; }
            set { if (value != _ax1_off_fullhours) { _ax1_off_fullhours = value; RaisePropertyChanged(() => ax1_off_fullhours); } }
        }

        private double _ax1_off_halfhours;
        public double ax1_off_halfhours
        {
            get { return _ax1_off_halfhours; }
            set { if (value != _ax1_off_halfhours) { _ax1_off_halfhours = value; RaisePropertyChanged(() => ax1_off_halfhours); } }
        }

        private string _aux1_auto_off;
        public string aux1_auto_off
        {
            get { return _aux1_auto_off; }
            set { if (value != _aux1_auto_off) { _aux1_auto_off = value; RaisePropertyChanged(() => aux1_auto_off); } }
        }

        private string _ax2_on;
        /// <summary>
        /// The ax2 group has its on and off times in all three forms, but unlike ax1 it has no auto
        /// text.
        /// </summary>
        public string ax2_on
        {
            get { return _ax2_on; }
            set { if (value != _ax2_on) { _ax2_on = value; RaisePropertyChanged(() => ax2_on); } }
        }

        private int _ax2_on_fullhours;
        public int ax2_on_fullhours
        {
            get { return _ax2_on_fullhours; }
            set { if (value != _ax2_on_fullhours) { _ax2_on_fullhours = value; RaisePropertyChanged(() => ax2_on_fullhours); } }
        }

        private double _ax2_on_halfhours;
        public double ax2_on_halfhours
        {
            get { return _ax2_on_halfhours; }
            set { if (value != _ax2_on_halfhours) { _ax2_on_halfhours = value; RaisePropertyChanged(() => ax2_on_halfhours); } }
        }

        private string _ax2_off;
        public string ax2_off
        {
            get { return _ax2_off; }
            set { if (value != _ax2_off) { _ax2_off = value; RaisePropertyChanged(() => ax2_off); } }
        }

        private int _ax2_off_fullhours;
        public int ax2_off_fullhours
        {
            get { return _ax2_off_fullhours; }
            set { if (value != _ax2_off_fullhours) { _ax2_off_fullhours = value; RaisePropertyChanged(() => ax2_off_fullhours); } }
        }

        private double _ax2_off_halfhours;
        public double ax2_off_halfhours
        {
            get { return _ax2_off_halfhours; }
            set { if (value != _ax2_off_halfhours) { _ax2_off_halfhours = value; RaisePropertyChanged(() => ax2_off_halfhours); } }
        }

        private string _prj_auto;
        /// <summary>
        /// prj_auto pairs a text with prj_auto_halfhours. Unlike the on and off times, it has no
        /// whole-hour int.
        /// </summary>
        public string prj_auto
        {
            get { return _prj_auto; }
            set { if (value != _prj_auto) { _prj_auto = value; RaisePropertyChanged(() => prj_auto); } }
        }

        private double _prj_auto_halfhours;
        /// <summary>
        /// BinaryToHalfHours on "00000110" gives 3, and on "00000101" gives 2.5. Both fit this
        /// double without loss.
        /// </summary>
        public double prj_auto_halfhours
        {
            get { return _prj_auto_halfhours; }
            set { if (value != _prj_auto_halfhours) { _prj_auto_halfhours = value; RaisePropertyChanged(() => prj_auto_halfhours); } }
        }

        /// <summary>
        /// This is a double, like the other half-hour values, so it can be bound to the same
        /// pickers or sliders.
        /// </summary>
        private double _default_time_index;
        public double default_time_index
        {
            get { return _default_time_index; }
            set { if (value != _default_time_index) { _default_time_index = value; RaisePropertyChanged(() => default_time_index); } }
        }

        private string _aux1_clc;
        /// <summary>
        /// aux1_clc and aux1_clc_halfhours form a text and number pair like prj_auto, and each is
        /// set on its own.
        /// </summary>
        public string aux1_clc
        {
            get { return _aux1_clc; }
            set { if (value != _aux1_clc) { _aux1_clc = value; RaisePropertyChanged(() => aux1_clc); } }
        }

        private double _aux1_clc_halfhours;
        /// <summary>
        /// As a double, this keeps fractional values such as 2.5 exactly as given.
        /// </summary>
        public double aux1_clc_halfhours
        {
            get { return _aux1_clc_halfhours; }
            set { if (value != _aux1_clc_halfhours) { _aux1_clc_halfhours = value; RaisePropertyChanged(() => aux1_clc_halfhours); } }
        }

        private string _elb_conf1;
        public string elb_conf1
        {
            get { return _elb_conf1; }
            set { if (value != _elb_conf1) { _elb_conf1 = value; RaisePropertyChanged(() => elb_conf1); } }
        }

        /// <summary>
        /// The electrolysis config strings elb_conf1 and elb_conf2 and the flags decoded from them
        /// are stored independently. Setting the string does not update the flags.
        /// </summary>
        private int _ELB_CELL;
        /// <summary>
        /// This is an int, not an enum. Get_4_Cel_Modes returns ints (60, 100, 120 or 160), and
        /// those fit this field as they are.
        /// </summary>
        public int ELB_CELL
        {
            get { return _ELB_CELL; }
            set { if (value != _ELB_CELL) { _ELB_CELL = value; RaisePropertyChanged(() => ELB_CELL); } }
        }

        private ModesXlc _ELB_XLC;
        /// <summary>
        /// ELB_XLC takes ModesXlc, which Get_4_XLC_Modes returns with NoCell for null, "00" or any
        /// unknown pattern.
        /// </summary>
        public ModesXlc ELB_XLC
        {
            get { return _ELB_XLC; }
            set { if (value != _ELB_XLC) { _ELB_XLC = value; RaisePropertyChanged(() => ELB_XLC); } }
        }

        private bool _ELB_XOEM;
        public bool ELB_XOEM
        {
            get { return _ELB_XOEM; }
            set { if (value != _ELB_XOEM) { _ELB_XOEM = value; RaisePropertyChanged(() => ELB_XOEM); } }
        }

        private string _elb_conf2;

        /// <summary>
        /// elb_conf2 is the second raw config text. The flags from ELB_ELYS to ELB_ORP that follow
        /// are kept apart from it.
        /// </summary>
        public string elb_conf2
        {
            get { return _elb_conf2; }
            set { if (value != _elb_conf2) { _elb_conf2 = value; RaisePropertyChanged(() => elb_conf2); } }
        }

        private bool _ELB_ELYS;
        public bool ELB_ELYS
        {
            get { return _ELB_ELYS; }
            set { if (value != _ELB_ELYS) { _ELB_ELYS = value; RaisePropertyChanged(() => ELB_ELYS); } }
        }

        private bool _ELB_RPH;
        public bool ELB_RPH
		{
            get { return _ELB_RPH; }
            set { if (value != _ELB_RPH) { _ELB_RPH = value; RaisePropertyChanged(() => ELB_RPH); } }
        }

        private bool _ELB_XPH;
        public bool ELB_XPH
		{
            get { return _ELB_XPH; }
            set { if (value != _ELB_XPH) { _ELB_XPH = value; RaisePropertyChanged(() => ELB_XPH); } }
        }

        private bool _ELB_RPH_XPH;
        /// <summary>
        /// ELB_RPH_XPH is its own stored flag. It is not computed as the AND or OR of ELB_RPH and
        /// ELB_XPH.
        /// </summary>
        public bool ELB_RPH_XPH
		{
            get { return _ELB_RPH_XPH; }
            set { if (value != _ELB_RPH_XPH) { _ELB_RPH_XPH = value; RaisePropertyChanged(() => ELB_RPH_XPH); } }
        }

        private bool _ELB_ORP;
        /// <summary>
        /// ELB_ORP is the last flag in this group. MF_ORP further down is not read from it.
        /// </summary>
        public bool ELB_ORP
		{
            get { return _ELB_ORP; }
            set { if (value != _ELB_ORP) { _ELB_ORP = value; RaisePropertyChanged(() => ELB_ORP); } }
        }

        private string _cfg_ela;
        /// <summary>
        /// cfg_ela holds text next to CFG_OEM, and CFG_OEM is not parsed from it here.
        /// </summary>
        public string cfg_ela
        {
            get { return _cfg_ela; }
            set { if (value != _cfg_ela) { _cfg_ela = value; RaisePropertyChanged(() => cfg_ela); } }
        }

        private ModesOem _CFG_OEM;
        /// <summary>
        /// CFG_OEM takes ModesOem, which Get_7_OEM_Modes returns from a three-bit field. There,
        /// null, "000" and "111" all give XC3.
        /// </summary>
        public ModesOem CFG_OEM
        {
            get { return _CFG_OEM; }
            set { if (value != _CFG_OEM) { _CFG_OEM = value; RaisePropertyChanged(() => CFG_OEM); } }
        }

        private string _cnt_lnk;
        public string cnt_lnk
        {
            get { return _cnt_lnk; }
            set { if (value != _cnt_lnk) { _cnt_lnk = value; RaisePropertyChanged(() => cnt_lnk); } }
        }

        private double _v_iprod;
        /// <summary>
        /// This class applies no rounding or unit change, so whatever number is assigned is what a
        /// bound view shows.
        /// </summary>
        public double v_iprod
        {
            get { return _v_iprod; }
            set { if (value != _v_iprod) { _v_iprod = value; RaisePropertyChanged(() => v_iprod); } }
        }

        private double _ph_r;
        /// <summary>
        /// ph_r and ph_set are separate doubles, and nothing here compares the reading with the
        /// setpoint.
        /// </summary>
        public double ph_r
        {
            get { return _ph_r; }
            set { if (value != _ph_r) { _ph_r = value; RaisePropertyChanged(() => ph_r); } }
        }

        private double _ph_set;
        /// <summary>
        /// A view editing this through a two-way binding comes through this same setter. The setter
        /// only stores the value and notifies.
        /// </summary>
        public double ph_set
		{
            get { return _ph_set; }
            set { if (value != _ph_set) { _ph_set = value; RaisePropertyChanged(() => ph_set); } }
        }

        private int _orp_r;
        /// <summary>
        /// The ORP values are ints, unlike the pH doubles, so any fraction is dropped before they
        /// are assigned.
        /// </summary>
        public int orp_r
        {
            get { return _orp_r; }
            set { if (value != _orp_r) { _orp_r = value; RaisePropertyChanged(() => orp_r); } }
        }

        private int _orp_set;
        public int orp_set
        {
            get { return _orp_set; }
            set { if (value != _orp_set) { _orp_set = value; RaisePropertyChanged(() => orp_set); } }
        }

        private bool _is_XC_ZALLAZO;
        public bool is_XC_ZALLAZO
        {
            get { return _is_XC_ZALLAZO; }
            set { if (value != _is_XC_ZALLAZO) { _is_XC_ZALLAZO = value; RaisePropertyChanged(() => is_XC_ZALLAZO); } }
        }

        /// <summary>
        /// The half-degree and degree setpoints are two separate stored values. Neither setter
        /// updates the other.
        /// </summary>
        private double _set_temp_half_degrees;
        public double set_temp_half_degrees
        {
            get { return _set_temp_half_degrees; }
            set { if (value != _set_temp_half_degrees) { _set_temp_half_degrees = value; RaisePropertyChanged(() => set_temp_half_degrees); } }
        }

        private double _set_temp_degrees;
        public double set_temp_degrees
		{
            get { return _set_temp_degrees; }
            set { if (value != _set_temp_degrees) { _set_temp_degrees = value; RaisePropertyChanged(() => set_temp_degrees); } }
        }

        private string _ely_on;
        /// <summary>
        /// The ely group repeats the prj layout, and its int fields use the "fullhours" spelling.
        /// </summary>
        public string ely_on
        {
            get { return _ely_on; }
            set { if (value != _ely_on) { _ely_on = value; RaisePropertyChanged(() => ely_on); } }
        }

        private int _ely_on_fullhours;
        public int ely_on_fullhours
        {
            get { return _ely_on_fullhours; }
            set { if (value != _ely_on_fullhours) { _ely_on_fullhours = value; RaisePropertyChanged(() => ely_on_fullhours); } }
        }

        private double _ely_on_halfhours;
        public double ely_on_halfhours
        {
            get { return _ely_on_halfhours; }
            set { if (value != _ely_on_halfhours) { _ely_on_halfhours = value; RaisePropertyChanged(() => ely_on_halfhours); } }
        }

        private string _ely_off;
        public string ely_off
        {
            get { return _ely_off; }
            set { if (value != _ely_off) { _ely_off = value; RaisePropertyChanged(() => ely_off); } }
        }

        private int _ely_off_fullhours;
        public int ely_off_fullhours
        {
            get { return _ely_off_fullhours; }
            set { if (value != _ely_off_fullhours) { _ely_off_fullhours = value; RaisePropertyChanged(() => ely_off_fullhours); } }
        }

        private double _ely_off_halfhours;
        public double ely_off_halfhours
        {
            get { return _ely_off_halfhours; }
            set { if (value != _ely_off_halfhours) { _ely_off_halfhours = value; RaisePropertyChanged(() => ely_off_halfhours); } }
        }

        private double _phox_set;
        /// <summary>
        /// phox_set is kept apart from phox_r and phox_ema further down, and none of the three is
        /// derived from another.
        /// </summary>
        public double phox_set
        {
            get { return _phox_set; }
            set { if (value != _phox_set) { _phox_set = value; RaisePropertyChanged(() => phox_set); } }
        }

        /// <summary>
        /// The status strings (etat_m2b, etat1_m2b, etat2_m2b and etat3_m2b) are kept next to the
        /// ec_* flags. Those flags are not recomputed when a string changes.
        /// </summary>
        private string _etat_m2b;
        public string etat_m2b
        {
            get { return _etat_m2b; }
            set { if (value != _etat_m2b) { _etat_m2b = value; RaisePropertyChanged(() => etat_m2b); } }
        }

        private bool _ec_filt;
        /// <summary>
        /// ec_filt and the other ec_* flags start false, so a view shows them as off until they are
        /// first set.
        /// </summary>
        public bool ec_filt
        {
            get { return _ec_filt; }
            set { if (value != _ec_filt) { _ec_filt = value; RaisePropertyChanged(() => ec_filt); } }
        }

        private bool _ec_proj;
        /// <summary>
        /// ec_proj and ec_filt have no tie to MF_PROJ or MF_FILT, so a mode and a matching flag are
        /// set separately.
        /// </summary>
        public bool ec_proj
		{
            get { return _ec_proj; }
            set { if (value != _ec_proj) { _ec_proj = value; RaisePropertyChanged(() => ec_proj); } }
        }

        private bool _ec_aux1;
        public bool ec_aux1
        {
            get { return _ec_aux1; }
            set { if (value != _ec_aux1) { _ec_aux1 = value; RaisePropertyChanged(() => ec_aux1); } }
        }

        private bool _ec_aux2;
        public bool ec_aux2
        {
            get { return _ec_aux2; }
            set { if (value != _ec_aux2) { _ec_aux2 = value; RaisePropertyChanged(() => ec_aux2); } }
        }

        private string _etat1_m2b;
        public string etat1_m2b
        {
            get { return _etat1_m2b; }
            set { if (value != _etat1_m2b) { _etat1_m2b = value; RaisePropertyChanged(() => etat1_m2b); } }
        }

        private bool _ec_ipf;
        public bool ec_ipf
        {
            get { return _ec_ipf; }
            set { if (value != _ec_ipf) { _ec_ipf = value; RaisePropertyChanged(() => ec_ipf); } }
        }

        private bool _ec_mff;
        /// <summary>
        /// ec_mff and W_MFF further down are different properties that differ in more than case.
        /// Setting one leaves the other as it was.
        /// </summary>
        public bool ec_mff
        {
            get { return _ec_mff; }
            set { if (value != _ec_mff) { _ec_mff = value; RaisePropertyChanged(() => ec_mff); } }
        }

        private bool _ec_evr;
        public bool ec_evr
        {
            get { return _ec_evr; }
            set { if (value != _ec_evr) { _ec_evr = value; RaisePropertyChanged(() => ec_evr); } }
        }

        private string _etat2_m2b;
        public string etat2_m2b
        {
            get { return _etat2_m2b; }
            set { if (value != _etat2_m2b) { _etat2_m2b = value; RaisePropertyChanged(() => etat2_m2b); } }
        }

        private bool _ec_mfd;
        public bool ec_mfd
        {
            get { return _ec_mfd; }
            set { if (value != _ec_mfd) { _ec_mfd = value; RaisePropertyChanged(() => ec_mfd); } }
        }

        private bool _ec_mftm;
        public bool ec_mftm
        {
            get { return _ec_mftm; }
            set { if (value != _ec_mftm) { _ec_mftm = value; RaisePropertyChanged(() => ec_mftm); } }
        }

        private bool _ec_mfch;
        public bool ec_mfch
        {
            get { return _ec_mfch; }
            set { if (value != _ec_mfch) { _ec_mfch = value; RaisePropertyChanged(() => ec_mfch); } }
        }

        private bool _ec_mfg;
        public bool ec_mfg
        {
            get { return _ec_mfg; }
            set { if (value != _ec_mfg) { _ec_mfg = value; RaisePropertyChanged(() => ec_mfg); } }
        }

        /// <summary>
        /// This is a text reason shown to the user, set apart from the ec_* flags.
        /// </summary>
        private string _forcedMarchReason;
        public string forcedMarchReason
        {
            get { return _forcedMarchReason; }
            set { if (value != _forcedMarchReason) { _forcedMarchReason = value; RaisePropertyChanged(() => forcedMarchReason); } }
        }

        private bool _ec_couv;
        /// <summary>
        /// ec_couv follows forcedMarchReason but has no link to it. The reason text is not cleared
        /// when this flag goes false.
        /// </summary>
        public bool ec_couv
        {
            get { return _ec_couv; }
            set { if (value != _ec_couv) { _ec_couv = value; RaisePropertyChanged(() => ec_couv); } }
        }

        private string _etat3_m2b;
        public string etat3_m2b
        {
            get { return _etat3_m2b; }
            set { if (value != _etat3_m2b) { _etat3_m2b = value; RaisePropertyChanged(() => etat3_m2b); } }
        }

        /// <summary>
        /// Like the status strings, errors and alarms are raw strings. The w_* and err_* flags that
        /// follow are set separately.
        /// </summary>
        private string _errors;
        public string errors
        {
            get { return _errors; }
            set { if (value != _errors) { _errors = value; RaisePropertyChanged(() => errors); } }
        }

        private bool _w_nocal;
        public bool w_nocal
        {
            get { return _w_nocal; }
            set { if (value != _w_nocal) { _w_nocal = value; RaisePropertyChanged(() => w_nocal); } }
        }

        private bool _err_call;
        public bool err_call
        {
            get { return _err_call; }
            set { if (value != _err_call) { _err_call = value; RaisePropertyChanged(() => err_call); } }
        }

        private bool _err_temp;
        public bool err_temp
        {
            get { return _err_temp; }
            set { if (value != _err_temp) { _err_temp = value; RaisePropertyChanged(() => err_temp); } }
        }

        private bool _ERR_TEST;
        public bool ERR_TEST
        {
            get { return _ERR_TEST; }
            set { if (value != _ERR_TEST) { _ERR_TEST = value; RaisePropertyChanged(() => ERR_TEST); } }
        }

        private bool _err_link;
        public bool err_link
        {
            get { return _err_link; }
            set { if (value != _err_link) { _err_link = value; RaisePropertyChanged(() => err_link); } }
        }

        private string _alarms;
        public string alarms
        {
            get { return _alarms; }
            set { if (value != _alarms) { _alarms = value; RaisePropertyChanged(() => alarms); } }
        }

        private bool _w_tmin;
        /// <summary>
        /// The lower-case w_* flags follow alarms. The upper-case W_* flags further down are a
        /// separate set.
        /// </summary>
        public bool w_tmin
        {
            get { return _w_tmin; }
            set { if (value != _w_tmin) { _w_tmin = value; RaisePropertyChanged(() => w_tmin); } }
        }

        private bool _w_gel;
        public bool w_gel
        {
            get { return _w_gel; }
            set { if (value != _w_gel) { _w_gel = value; RaisePropertyChanged(() => w_gel); } }
        }

        private bool _w_ilow;
        /// <summary>
        /// w_ilow and EC_ILOW, like w_ihigh and EC_IHIGH, are distinct pairs of flags, and nothing
        /// keeps the two in a pair equal.
        /// </summary>
        public bool w_ilow
        {
            get { return _w_ilow; }
            set { if (value != _w_ilow) { _w_ilow = value; RaisePropertyChanged(() => w_ilow); } }
        }

        private bool _w_ihigh;
        public bool w_ihigh
        {
            get { return _w_ihigh; }
            set { if (value != _w_ihigh) { _w_ihigh = value; RaisePropertyChanged(() => w_ihigh); } }
        }

        private bool _w_nsecu;
        public bool w_nsecu
        {
            get { return _w_nsecu; }
            set { if (value != _w_nsecu) { _w_nsecu = value; RaisePropertyChanged(() => w_nsecu); } }
        }

        private bool _w_evro;
        public bool w_evro
        {
            get { return _w_evro; }
            set { if (value != _w_evro) { _w_evro = value; RaisePropertyChanged(() => w_evro); } }
        }

        private bool _w_nhigh;
        public bool w_nhigh
        {
            get { return _w_nhigh; }
            set { if (value != _w_nhigh) { _w_nhigh = value; RaisePropertyChanged(() => w_nhigh); } }
        }

        private double _water_temp;
        /// <summary>
        /// Example of the split: setting water_temp to 25 leaves water_temp_celcius with its old
        /// text until that setter is called too.
        /// </summary>
        public double water_temp
        {
            get { return _water_temp; }
            set { if (value != _water_temp) { _water_temp = value; RaisePropertyChanged(() => water_temp); } }
        }

        /// <summary>
        /// The Celsius, Fahrenheit and combined strings are not derived from water_temp. All four
        /// must be set together.
        /// </summary>
        private string _water_temp_celcius;
        public string water_temp_celcius
        {
            get { return _water_temp_celcius; }
            set { if (value != _water_temp_celcius) { _water_temp_celcius = value; RaisePropertyChanged(() => water_temp_celcius); } }
        }

        private string _water_temp_fahrenheit;
        public string water_temp_fahrenheit
        {
            get { return _water_temp_fahrenheit; }
            set { if (value != _water_temp_fahrenheit) { _water_temp_fahrenheit = value; RaisePropertyChanged(() => water_temp_fahrenheit); } }
        }

        private string _water_temp_celcius_fahrenheit;
        /// <summary>
        /// The combined Celsius and Fahrenheit text is its own string and is not joined from the
        /// two strings above it.
        /// </summary>
        public string water_temp_celcius_fahrenheit
        {
            get { return _water_temp_celcius_fahrenheit; }
            set { if (value != _water_temp_celcius_fahrenheit) { _water_temp_celcius_fahrenheit = value; RaisePropertyChanged(() => water_temp_celcius_fahrenheit); } }
        }

        private double _filt_clc;
        public double filt_clc
        {
            get { return _filt_clc; }
            set { if (value != _filt_clc) { _filt_clc = value; RaisePropertyChanged(() => filt_clc); } }
        }

        private double _level;
        /// <summary>
        /// level is a double, while poollevel below is an enum, and the two are not tied together
        /// here.
        /// </summary>
        public double level
        {
            get { return _level; }
            set { if (value != _level) { _level = value; RaisePropertyChanged(() => level); } }
        }

        private double _power_clc;
        public double power_clc
        {
            get { return _power_clc; }
            set { if (value != _power_clc) { _power_clc = value; RaisePropertyChanged(() => power_clc); } }
        }

        private double _color_nr;
        public double color_nr
        {
            get { return _color_nr; }
            set { if (value != _color_nr) { _color_nr = value; RaisePropertyChanged(() => color_nr); } }
        }

        /// <summary>
        /// The enum level and the WaterLevelIcon string are separate. Changing poollevel does not
        /// change the icon.
        /// </summary>
        private PoolLevels _poollevel;
        public PoolLevels poollevel
        {
            get { return _poollevel; }
            set { if (value != _poollevel) { _poollevel = value; RaisePropertyChanged(() => poollevel); } }
        }

        /// <summary>
        /// The icon properties hold resource names for image bindings. A null or unknown name
        /// leaves the image empty.
        /// </summary>
        private string _powerLightIcon;
        public string PowerLightIcon
        {
            get { return _powerLightIcon; }
            set { if (value != _powerLightIcon) { _powerLightIcon = value; RaisePropertyChanged(() => PowerLightIcon); } }
        }

        private string _lightIcon;
        public string LightIcon
        {
            get { return _lightIcon; }
            set { if (value != _lightIcon) { _lightIcon = value; RaisePropertyChanged(() => LightIcon); } }
        }

        private string _waterLevelIcon;
        public string WaterLevelIcon
        {
            get { return _waterLevelIcon; }
            // Example: changing poollevel raises only poollevel, so an image bound here keeps the
            // old picture until this is set too.
            set { if (value != _waterLevelIcon) { _waterLevelIcon = value; RaisePropertyChanged(() => WaterLevelIcon); } }
        }

        private string _coverIcon;
        public string CoverIcon
        {
            get { return _coverIcon; }
            set { if (value != _coverIcon) { _coverIcon = value; RaisePropertyChanged(() => CoverIcon); } }
        }

        /// <summary>
        /// These IsActive* properties are strings, not bools. Bindings need a converter or must
        /// compare the text.
        /// </summary>
        private string _isActiveTemperature;
        public string IsActiveTemperature
        {
            get { return _isActiveTemperature; }
            set { if (value != _isActiveTemperature) { _isActiveTemperature = value; RaisePropertyChanged(() => IsActiveTemperature); } }
        }

        private string _isActiveWaterLevel;
        public string IsActiveWaterLevel
		{
            get { return _isActiveWaterLevel; }
            set { if (value != _isActiveWaterLevel) { _isActiveWaterLevel = value; RaisePropertyChanged(() => IsActiveWaterLevel); } }
        }

        private string _isActiveFiltration;
        public string IsActiveFiltration
        {
            get { return _isActiveFiltration; }
            set { if (value != _isActiveFiltration) { _isActiveFiltration = value; RaisePropertyChanged(() => IsActiveFiltration); } }
        }

        private bool _isVisibleModesFiltration;
        /// <summary>
        /// IsVisibleModesFiltration is a real bool, unlike the IsActive* strings around it, so it
        /// can bind to a visibility property directly.
        /// </summary>
        public bool IsVisibleModesFiltration
        {
            get { return _isVisibleModesFiltration; }
            set { if (value != _isVisibleModesFiltration) { _isVisibleModesFiltration = value; RaisePropertyChanged(() => IsVisibleModesFiltration); } }
        }

        /// <summary>
        /// Electrolysis
        /// </summary>
        ///
        private string _etat_elb;
        /// <summary>
        /// The electrolysis state strings etat_elb, etat1_elb and etat2_elb sit next to their EC_*
        /// and W_* flags. The two are not linked here.
        /// </summary>
        public string etat_elb
        {
            get { return _etat_elb; }
            set { if (value != _etat_elb) { _etat_elb = value; RaisePropertyChanged(() => etat_elb); } }
        }

        private bool _EC_FLOW;
        public bool EC_FLOW
        {
            get { return _EC_FLOW; }
            set { if (value != _EC_FLOW) { _EC_FLOW = value; RaisePropertyChanged(() => EC_FLOW); } }
        }

        private bool _EC_ELYS;
        /// <summary>
        /// EC_ELYS is separate from ELB_ELYS and from MF_ELYS, and each is set and raised on its
        /// own.
        /// </summary>
        public bool EC_ELYS
        {
            get { return _EC_ELYS; }
            set { if (value != _EC_ELYS) { _EC_ELYS = value; RaisePropertyChanged(() => EC_ELYS); } }
        }

        private bool _EC_PROD;
        /// <summary>
        /// EC_PROD and EC_PRODUC further down are two distinct flags with similar names, so a
        /// binding to the wrong one shows a different state.
        /// </summary>
        public bool EC_PROD
        {
            get { return _EC_PROD; }
            set { if (value != _EC_PROD) { _EC_PROD = value; RaisePropertyChanged(() => EC_PROD); } }
        }

        private string _etat1_elb;
        public string etat1_elb
        {
            get { return _etat1_elb; }
            set { if (value != _etat1_elb) { _etat1_elb = value; RaisePropertyChanged(() => etat1_elb); } }
        }

        private bool _EC_GEL;
        /// <summary>
        /// EC_GEL and w_gel are different flags, and setting one does not touch the other.
        /// </summary>
        public bool EC_GEL
		{
            get { return _EC_GEL; }
            set { if (value != _EC_GEL) { _EC_GEL = value; RaisePropertyChanged(() => EC_GEL); } }
        }

        private bool _W_MFF;
        public bool W_MFF
        {
            get { return _W_MFF; }
            set { if (value != _W_MFF) { _W_MFF = value; RaisePropertyChanged(() => W_MFF); } }
        }

        // Polarity
        private Polar _EC_POLAR;
        /// <summary>
        /// EC_POLAR_label is a separate string for display. It is not updated when EC_POLAR
        /// changes.
        /// </summary>
        public Polar EC_POLAR
		{
            get { return _EC_POLAR; }
            // The Polar type here is what Get_Polar_From_Bin_0isPlus returns, so a one-bit field
            // decoded with it can be assigned here directly.
            set { if (value != _EC_POLAR) { _EC_POLAR = value; RaisePropertyChanged(() => EC_POLAR); } }
        }

        private bool _EC_CALOX;
        public bool EC_CALOX
		{
            get { return _EC_CALOX; }
            set { if (value != _EC_CALOX) { _EC_CALOX = value; RaisePropertyChanged(() => EC_CALOX); } }
        }

        private bool _EC_MFPR;
        public bool EC_MFPR
        {
            get { return _EC_MFPR; }
            set { if (value != _EC_MFPR) { _EC_MFPR = value; RaisePropertyChanged(() => EC_MFPR); } }
        }

        private string _EC_POLAR_label;
        /// <summary>
        /// Example: if EC_POLAR moves to Minus and only EC_POLAR is set, a view bound to this label
        /// keeps its old text.
        /// </summary>
        public string EC_POLAR_label
        {
            get { return _EC_POLAR_label; }
            set { if (value != _EC_POLAR_label) { _EC_POLAR_label = value; RaisePropertyChanged(() => EC_POLAR_label); } }
        }

        private bool _EC_PWAIT;
        public bool EC_PWAIT
        {
            get { return _EC_PWAIT; }
            set { if (value != _EC_PWAIT) { _EC_PWAIT = value; RaisePropertyChanged(() => EC_PWAIT); } }
        }

        private bool _EC_PRODUC;
        public bool EC_PRODUC
        {
            get { return _EC_PRODUC; }
            set { if (value != _EC_PRODUC) { _EC_PRODUC = value; RaisePropertyChanged(() => EC_PRODUC); } }
        }

        private string _IsActiveElectrolyse;
        public string IsActiveElectrolyse
        {
            get { return _IsActiveElectrolyse; }
            set { if (value != _IsActiveElectrolyse) { _IsActiveElectrolyse = value; RaisePropertyChanged(() => IsActiveElectrolyse); } }
        }

        private string _etat2_elb;
        public string etat2_elb
        {
            get { return _etat2_elb; }
            set { if (value != _etat2_elb) { _etat2_elb = value; RaisePropertyChanged(() => etat2_elb); } }
        }

        private bool _EC_PCF;
        public bool EC_PCF
        {
            get { return _EC_PCF; }
            set { if (value != _EC_PCF) { _EC_PCF = value; RaisePropertyChanged(() => EC_PCF); } }
        }

        private bool _EC_ILOW;
        public bool EC_ILOW
        {
            get { return _EC_ILOW; }
            set { if (value != _EC_ILOW) { _EC_ILOW = value; RaisePropertyChanged(() => EC_ILOW); } }
        }

        private bool _EC_IHIGH;
        public bool EC_IHIGH
        {
            get { return _EC_IHIGH; }
            set { if (value != _EC_IHIGH) { _EC_IHIGH = value; RaisePropertyChanged(() => EC_IHIGH); } }
        }

        private bool _W_IPHI;
        public bool W_IPHI
		{
            get { return _W_IPHI; }
            set { if (value != _W_IPHI) { _W_IPHI = value; RaisePropertyChanged(() => W_IPHI); } }
        }

        private bool _W_IPLO;
        public bool W_IPLO
		{
            get { return _W_IPLO; }
            set { if (value != _W_IPLO) { _W_IPLO = value; RaisePropertyChanged(() => W_IPLO); } }
        }

        private bool _W_TMAX;
        public bool W_TMAX
		{
            get { return _W_TMAX; }
            set { if (value != _W_TMAX) { _W_TMAX = value; RaisePropertyChanged(() => W_TMAX); } }
        }

        private double _prod_24h;
        public double prod_24h
        {
            get { return _prod_24h; }
            set { if (value != _prod_24h) { _prod_24h = value; RaisePropertyChanged(() => prod_24h); } }
        }

        private double _cnt_p_min;
        public double cnt_p_min
		{
            get { return _cnt_p_min; }
            set { if (value != _cnt_p_min) { _cnt_p_min = value; RaisePropertyChanged(() => cnt_p_min); } }
        }

        /// <summary>
        /// This holds display text for a time, not a numeric value, so it cannot be used in
        /// arithmetic.
        /// </summary>
        private string _elec_actual_time;
        public string elec_actual_time
        {
            get { return _elec_actual_time; }
            set { if (value != _elec_actual_time) { _elec_actual_time = value; RaisePropertyChanged(() => elec_actual_time); } }
        }

        private double _prod_clc;
        public double prod_clc
        {
            get { return _prod_clc; }
            set { if (value != _prod_clc) { _prod_clc = value; RaisePropertyChanged(() => prod_clc); } }
        }

        private string _etat_elc;
        /// <summary>
        /// etat_elc is another raw status text. The EC_PHON, EC_PHOK, EC_UDT and EC_DPH flags after
        /// it are not parsed from it.
        /// </summary>
        public string etat_elc
        {
            get { return _etat_elc; }
            set { if (value != _etat_elc) { _etat_elc = value; RaisePropertyChanged(() => etat_elc); } }
        }

        private bool _EC_PHON;
        public bool EC_PHON
		{
            get { return _EC_PHON; }
            set { if (value != _EC_PHON) { _EC_PHON = value; RaisePropertyChanged(() => EC_PHON); } }
        }

        private bool _EC_PHOK;
        public bool EC_PHOK
		{
            get { return _EC_PHOK; }
            set { if (value != _EC_PHOK) { _EC_PHOK = value; RaisePropertyChanged(() => EC_PHOK); } }
        }

        private bool _EC_UDT;
        public bool EC_UDT
        {
            get { return _EC_UDT; }
            set { if (value != _EC_UDT) { _EC_UDT = value; RaisePropertyChanged(() => EC_UDT); } }
        }

        private bool _EC_DPH;
        /// <summary>
        /// EC_DPH and ERR_DPH are separate flags, so one being true says nothing here about the
        /// other.
        /// </summary>
        public bool EC_DPH
		{
            get { return _EC_DPH; }
            set { if (value != _EC_DPH) { _EC_DPH = value; RaisePropertyChanged(() => EC_DPH); } }
        }

        private string _IsActivePh;
        public string IsActivePh
        {
            get { return _IsActivePh; }
            set { if (value != _IsActivePh) { _IsActivePh = value; RaisePropertyChanged(() => IsActivePh); } }
        }

        private string _IsActiveORP;
        public string IsActiveORP
        {
            get { return _IsActiveORP; }
            set { if (value != _IsActiveORP) { _IsActiveORP = value; RaisePropertyChanged(() => IsActiveORP); } }
        }

        private string _err_elc;
        /// <summary>
        /// err_elc and err_elb are two separate error texts, and each one's flags are stored apart
        /// from it.
        /// </summary>
        public string err_elc
        {
            get { return _err_elc; }
            set { if (value != _err_elc) { _err_elc = value; RaisePropertyChanged(() => err_elc); } }
        }

        private bool _W_PHLO;
        public bool W_PHLO
		{
            get { return _W_PHLO; }
            set { if (value != _W_PHLO) { _W_PHLO = value; RaisePropertyChanged(() => W_PHLO); } }
        }

        private bool _W_PHHI;
        public bool W_PHHI
		{
            get { return _W_PHHI; }
            set { if (value != _W_PHHI) { _W_PHHI = value; RaisePropertyChanged(() => W_PHHI); } }
        }

        private bool _W_PHBV;
        public bool W_PHBV
		{
            get { return _W_PHBV; }
            set { if (value != _W_PHBV) { _W_PHBV = value; RaisePropertyChanged(() => W_PHBV); } }
        }

        private bool _W_PHVM;
        public bool W_PHVM
		{
            get { return _W_PHVM; }
            set { if (value != _W_PHVM) { _W_PHVM = value; RaisePropertyChanged(() => W_PHVM); } }
        }

        private bool _ERR_DPH;

        public bool ERR_DPH
        {
            get { return _ERR_DPH; }
            set { if (value != _ERR_DPH) { _ERR_DPH = value; RaisePropertyChanged(() => ERR_DPH); } }
        }

        private bool _ERR_PHOX;
        public bool ERR_PHOX
		{
            get { return _ERR_PHOX; }
            set { if (value != _ERR_PHOX) { _ERR_PHOX = value; RaisePropertyChanged(() => ERR_PHOX); } }
        }

        private bool _ERR_MPH;
        public bool ERR_MPH
		{
            get { return _ERR_MPH; }
            set { if (value != _ERR_MPH) { _ERR_MPH = value; RaisePropertyChanged(() => ERR_MPH); } }
        }

        private string _err_elb;
        public string err_elb
        {
            get { return _err_elb; }
            set { if (value != _err_elb) { _err_elb = value; RaisePropertyChanged(() => err_elb); } }
        }

        private bool _ERR_CMPH;
        public bool ERR_CMPH
		{
            get { return _ERR_CMPH; }
            set { if (value != _ERR_CMPH) { _ERR_CMPH = value; RaisePropertyChanged(() => ERR_CMPH); } }
        }

        private bool _ERR_CALP;
        public bool ERR_CALP
		{
            get { return _ERR_CALP; }
            set { if (value != _ERR_CALP) { _ERR_CALP = value; RaisePropertyChanged(() => ERR_CALP); } }
        }

        private bool _ERR_CFG;
        public bool ERR_CFG
		{
            get { return _ERR_CFG; }
            set { if (value != _ERR_CFG) { _ERR_CFG = value; RaisePropertyChanged(() => ERR_CFG); } }
        }

        private bool _ERR_CELL;
        /// <summary>
        /// ERR_CELL is a bool and ELB_CELL is an int, and the two fields are unrelated here.
        /// </summary>
        public bool ERR_CELL
		{
            get { return _ERR_CELL; }
            set { if (value != _ERR_CELL) { _ERR_CELL = value; RaisePropertyChanged(() => ERR_CELL); } }
        }

        private bool _ERR_CALX;
        public bool ERR_CALX
		{
            get { return _ERR_CALX; }
            set { if (value != _ERR_CALX) { _ERR_CALX = value; RaisePropertyChanged(() => ERR_CALX); } }
        }

        private bool _ERR_FILT;

        public bool ERR_FILT
        {
            get { return _ERR_FILT; }
            set { if (value != _ERR_FILT) { _ERR_FILT = value; RaisePropertyChanged(() => ERR_FILT); } }
        }

        private bool _ERR_MORP;
        public bool ERR_MORP
		{
            get { return _ERR_MORP; }
            set { if (value != _ERR_MORP) { _ERR_MORP = value; RaisePropertyChanged(() => ERR_MORP); } }
        }

        private bool _NO_LINK;
        /// <summary>
        /// NO_LINK and err_link are two flags that can disagree, because neither setter updates the
        /// other.
        /// </summary>
        public bool NO_LINK
		{
            get { return _NO_LINK; }
            set { if (value != _NO_LINK) { _NO_LINK = value; RaisePropertyChanged(() => NO_LINK); } }
        }

        /// <summary>
        /// ORP
        /// </summary>
        /// 
        private string _mode_orp;
        /// <summary>
        /// mode_orp is the raw text and MF_ORP the enum, and MF_ORP_index is the picker position.
        /// All three are set independently.
        /// </summary>
        public string mode_orp
        {
            get { return _mode_orp; }
            set { if (value != _mode_orp) { _mode_orp = value; RaisePropertyChanged(() => mode_orp); } }
        }

        private ModesORP _MF_ORP;
        /// <summary>
        /// MF_ORP takes ModesORP from Get_4_ORP_Modes, where "11" falls to OFF, so MF_ORP alone
        /// cannot tell "00" from "11".
        /// </summary>
        public ModesORP MF_ORP
        {
            get { return _MF_ORP; }
            set { if (value != _MF_ORP) { _MF_ORP = value; RaisePropertyChanged(() => MF_ORP); } }
        }

        private int _MF_ORP_index;

        public int MF_ORP_index
        {
            get { return _MF_ORP_index; }
            set { if (value != _MF_ORP_index) { _MF_ORP_index = value; RaisePropertyChanged(() => MF_ORP_index); } }
        }

        private string _etat_mox;
        public string etat_mox
        {
            get { return _etat_mox; }
            set { if (value != _etat_mox) { _etat_mox = value; RaisePropertyChanged(() => etat_mox); } }
        }

        private bool _EC_PPE_OX;
        public bool EC_PPE_OX
		{
            get { return _EC_PPE_OX; }
            set { if (value != _EC_PPE_OX) { _EC_PPE_OX = value; RaisePropertyChanged(() => EC_PPE_OX); } }
        }

        private string _err_mox;
        public string err_mox
        {
            get { return _err_mox; }
            set { if (value != _err_mox) { _err_mox = value; RaisePropertyChanged(() => err_mox); } }
        }

        private bool _ERR_CMORP;
        /// <summary>
        /// ERR_CMORP and ERR_MORP are two distinct flags with no link between them.
        /// </summary>
        public bool ERR_CMORP
		{
            get { return _ERR_CMORP; }
            set { if (value != _ERR_CMORP) { _ERR_CMORP = value; RaisePropertyChanged(() => ERR_CMORP); } }
        }

        /// <summary>
        /// pH
        /// </summary>
        /// 
        private string _mode_ph;
        /// <summary>
        /// The raw pH mode text is kept here. The enum form is MF_RPH above.
        /// </summary>
        public string mode_ph
		{
            get { return _mode_ph; }
            set { if (value != _mode_ph) { _mode_ph = value; RaisePropertyChanged(() => mode_ph); } }
        }

        private string _etat_mph;
        public string etat_mph
        {
            get { return _etat_mph; }
            set { if (value != _etat_mph) { _etat_mph = value; RaisePropertyChanged(() => etat_mph); } }
        }

        private bool _EC_BVOX;
        public bool EC_BVOX
        {
            get { return _EC_BVOX; }
            set { if (value != _EC_BVOX) { _EC_BVOX = value; RaisePropertyChanged(() => EC_BVOX); } }
        }

        private bool _EC_BVPH;
        public bool EC_BVPH
        {
            get { return _EC_BVPH; }
            set { if (value != _EC_BVPH) { _EC_BVPH = value; RaisePropertyChanged(() => EC_BVPH); } }
        }

        private bool _EH_PPE_PH;
        /// <summary>
        /// EH_PPE_PH, EH_VMAXP and EH_VMAXX use an EH_ prefix rather than EC_, and bindings must
        /// use those names exactly as spelled.
        /// </summary>
        public bool EH_PPE_PH
		{
            get { return _EH_PPE_PH; }
            set { if (value != _EH_PPE_PH) { _EH_PPE_PH = value; RaisePropertyChanged(() => EH_PPE_PH); } }
        }

        private string _err_mph;
        public string err_mph
		{
            get { return _err_mph; }
            set { if (value != _err_mph) { _err_mph = value; RaisePropertyChanged(() => err_mph); } }
        }

        private bool _EH_VMAXP;
        public bool EH_VMAXP
		{
            get { return _EH_VMAXP; }
            set { if (value != _EH_VMAXP) { _EH_VMAXP = value; RaisePropertyChanged(() => EH_VMAXP); } }
        }

        private bool _EH_VMAXX;
        public bool EH_VMAXX
        {
            get { return _EH_VMAXX; }
            set { if (value != _EH_VMAXX) { _EH_VMAXX = value; RaisePropertyChanged(() => EH_VMAXX); } }
        }

        private double _x_power;

        public double x_power
        {
            get { return _x_power; }
            // x_power, n_prod and el_sel are doubles that accept any value. A negative number is
            // stored and raised like any other.
            set { if (value != _x_power) { _x_power = value; RaisePropertyChanged(() => x_power); } }
        }

        private double _n_prod;

        public double n_prod
        {
            get { return _n_prod; }
            set { if (value != _n_prod) { _n_prod = value; RaisePropertyChanged(() => n_prod); } }
        }

        private double _el_sel;

        public double el_sel
        {
            get { return _el_sel; }
            set { if (value != _el_sel) { _el_sel = value; RaisePropertyChanged(() => el_sel); } }
        }

        private double _phox_r;

        /// <summary>
        /// phox_ema is set on its own and is not computed from phox_r.
        /// </summary>
        public double phox_r
        {
            get { return _phox_r; }
            set { if (value != _phox_r) { _phox_r = value; RaisePropertyChanged(() => phox_r); } }
        }

        private double _phox_ema;

        public double phox_ema
        {
            get { return _phox_ema; }
            set { if (value != _phox_ema) { _phox_ema = value; RaisePropertyChanged(() => phox_ema); } }
        }

        private string _m2b_conf1;

        /// <summary>
        /// The m2b_conf1 to m2b_conf4 strings are raw config text. m2b_prj, m2b_aux1 and m2b_niv
        /// are typed values that are not parsed from them here.
        /// </summary>
        public string m2b_conf1
        {
            get { return _m2b_conf1; }
            set { if (value != _m2b_conf1) { _m2b_conf1 = value; RaisePropertyChanged(() => m2b_conf1); } }
        }

        private string _m2b_pvv;

        public string m2b_pvv
        {
            get { return _m2b_pvv; }
            set { if (value != _m2b_pvv) { _m2b_pvv = value; RaisePropertyChanged(() => m2b_pvv); } }
        }

        /// <summary>
        /// The enum m2b_prj and the string m2b_prj_display are separate. A change to the enum needs
        /// the display string updated too.
        /// </summary>
        private Proj _m2b_prj;

        public Proj m2b_prj
        {
            get { return _m2b_prj; }
            // Example: setting m2b_prj to another Proj value raises only m2b_prj, and a label
            // bound to m2b_prj_display keeps its old text.
            set { if (value != _m2b_prj) { _m2b_prj = value; RaisePropertyChanged(() => m2b_prj); } }
        }

        private string _m2b_prj_display;
        public string m2b_prj_display
        {
            get { return _m2b_prj_display; }
            set { if (value != _m2b_prj_display) { _m2b_prj_display = value; RaisePropertyChanged(() => m2b_prj_display); } }
        }

        /// <summary>
        /// The same applies to m2b_aux1 and m2b_ax1_display, and aux1ModeIsVisible must be set
        /// explicitly.
        /// </summary>
        private Aux1 _m2b_aux1;

        public Aux1 m2b_aux1
        {
            get { return _m2b_aux1; }
            set { if (value != _m2b_aux1) { _m2b_aux1 = value; RaisePropertyChanged(() => m2b_aux1); } }
        }

        private string _m2b_ax1_display;
        public string m2b_ax1_display
        {
            get { return _m2b_ax1_display; }
            set { if (value != _m2b_ax1_display) { _m2b_ax1_display = value; RaisePropertyChanged(() => m2b_ax1_display); } }
        }

        private bool _aux1ModeIsVisible;
        /// <summary>
        /// aux1ModeIsVisible does not look at m2b_aux1, so whatever sets this decides whether the
        /// aux1 mode view shows.
        /// </summary>
        public bool aux1ModeIsVisible
        {
            get { return _aux1ModeIsVisible; }
            set { if (value != _aux1ModeIsVisible) { _aux1ModeIsVisible = value; RaisePropertyChanged(() => aux1ModeIsVisible); } }
        }

        private string _m2b_conf2;

        public string m2b_conf2
        {
            get { return _m2b_conf2; }
            set { if (value != _m2b_conf2) { _m2b_conf2 = value; RaisePropertyChanged(() => m2b_conf2); } }
        }

        /// <summary>
        /// m2b_niv, m2b_niv_display and waterLevelIsVisible are three independent fields that the
        /// decoder must keep aligned.
        /// </summary>
        private WaterLevels _m2b_niv;

        public WaterLevels m2b_niv
        {
            get { return _m2b_niv; }
            set { if (value != _m2b_niv) { _m2b_niv = value; RaisePropertyChanged(() => m2b_niv); } }
        }

        private string _m2b_niv_display;
        public string m2b_niv_display
        {
            get { return _m2b_niv_display; }
            // Example: switching m2b_niv to another WaterLevels value leaves m2b_niv_display and
            // waterLevelIsVisible untouched until each of them is set.
            set { if (value != _m2b_niv_display) { _m2b_niv_display = value; RaisePropertyChanged(() => m2b_niv_display); } }
        }

        private bool _waterLevelIsVisible;
        public bool waterLevelIsVisible
        {
            get { return _waterLevelIsVisible; }
            set { if (value != _waterLevelIsVisible) { _waterLevelIsVisible = value; RaisePropertyChanged(() => waterLevelIsVisible); } }
        }

        private bool _m2b_pch;

        public bool m2b_pch
        {
            get { return _m2b_pch; }
            set { if (value != _m2b_pch) { _m2b_pch = value; RaisePropertyChanged(() => m2b_pch); } }
        }

        private string _m2b_aux2;

        /// <summary>
        /// m2b_aux2 is a string, while m2b_aux1 is the Aux1 enum, so the two cannot be compared or
        /// bound the same way.
        /// </summary>
        public string m2b_aux2
        {
            get { return _m2b_aux2; }
            set { if (value != _m2b_aux2) { _m2b_aux2 = value; RaisePropertyChanged(() => m2b_aux2); } }
        }

        private string _m2b_conf3;

        public string m2b_conf3
        {
            get { return _m2b_conf3; }
            set { if (value != _m2b_conf3) { _m2b_conf3 = value; RaisePropertyChanged(() => m2b_conf3); } }
        }

        private string _m2b_conf4;

        public string m2b_conf4
        {
            get { return _m2b_conf4; }
            set { if (value != _m2b_conf4) { _m2b_conf4 = value; RaisePropertyChanged(() => m2b_conf4); } }
        }

        private int _el_lum;
        /// <summary>
        /// el_lum and el_spd accept any int, and whatever value is set is stored and raised.
        /// </summary>
        public int el_lum
        {
            get { return _el_lum; }
            set { if (value != _el_lum) { _el_lum = value; RaisePropertyChanged(() => el_lum); } }
        }

        private int _el_spd;
        public int el_spd
        {
            get { return _el_spd; }
            set { if (value != _el_spd) { _el_spd = value; RaisePropertyChanged(() => el_spd); } }
        }

        private string _aux1Icon;
        /// <summary>
        /// Aux1Icon holds an image resource name and is chosen apart from m2b_aux1.
        /// </summary>
        public string Aux1Icon
        {
            get { return _aux1Icon; }
            set { if (value != _aux1Icon) { _aux1Icon = value; RaisePropertyChanged(() => Aux1Icon); } }
        }

        /// <summary>
        /// This is a stored flag, not computed from m2b_aux1. Aux1Icon must be chosen alongside it.
        /// </summary>
        private bool _isHeater;
        public bool IsHeater
        {
            get { return _isHeater; }
            set { if (value != _isHeater) { _isHeater = value; RaisePropertyChanged(() => IsHeater); } }
        }

        private double _el_poolv;
        /// <summary>
        /// el_poolv and cnt_prod are plain doubles, and neither is derived from another property
        /// here.
        /// </summary>
        public double el_poolv
        {
            get { return _el_poolv; }
            set { if (value != _el_poolv) { _el_poolv = value; RaisePropertyChanged(() => el_poolv); } }
        }

        private double _cnt_prod;
        public double cnt_prod
        {
            get { return _cnt_prod; }
            // A new property added after this one needs the same backing field and
            // compare-then-raise setter. An auto-property would store values, but bindings would
            // never see them change.
            set { if (value != _cnt_prod) { _cnt_prod = value; RaisePropertyChanged(() => cnt_prod); } }
        }
    }
}
