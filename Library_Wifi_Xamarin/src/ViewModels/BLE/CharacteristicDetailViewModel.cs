/*
 * Presents one BLE characteristic's bytes for binding in three text forms: spaced hex, ASCII
 * decoded from that hex, and ASCII decoded from the bytes' decimal values. None of the three has a
 * field, and each getter recomputes from Characteristic.Value. A view therefore sees new bytes
 * only after ReadValueAsync or UpdateValues raises their change notifications. StartUpdates
 * subscribes CharacteristicOnValueUpdated, which forwards every device notification to the virtual
 * UpdateValues. GetElyAutoOff reads a start and a duration from shared characteristic view models
 * reached through MainWifiController, and writes a clock time back into one of them. The RXGEN
 * region holds backing fields and properties that notify only when a written value differs.
 */
using System.Threading.Tasks;
using Library_Wifi_Xamarin.Controllers;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.Exceptions;
using Plugin.BLE.Abstractions.Extensions;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
    public partial class CharacteristicDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Assigning this raises no change notification. Bound views keep the text they last
        /// fetched until ReadValueAsync or UpdateValues raises the three value properties.
        /// </summary>
        public ICharacteristic Characteristic { get; set; }

        /// <summary>
        /// There is no backing field, so every read rebuilds the text from the bytes Characteristic
        /// holds at that moment.
        /// </summary>
        public string CharacteristicValue
        {
            get
            {
                // Hex bytes separated by spaces, for example "0A 1B". Null when no characteristic
                // is set.
                return Characteristic?.Value.ToHexString().Replace("-", " ");
            }
        }

        /// <summary>
        /// When CharacteristicValue is null, that null is handed to HexToAscii as it is, and the
        /// result in that case is whatever Formula returns.
        /// </summary>
        public string CharacteristicValueHexToAscii
        {
            get
            {
                // Built from the spaced hex text above, so it depends on CharacteristicValue being
                // rebuilt first.
                return MainWifiController.Formula.HexToAscii(CharacteristicValue);
            }
        }

        /// <summary>
        /// Example: bytes 0x41 and 0x42 are passed on as "65 66", the decimal values joined by
        /// single spaces. Null is passed when either Characteristic or its Value is null.
        /// </summary>
        public string CharacteristicValueDecToAscii
        {
            get
            {
                // Passes the byte values as decimal text separated by spaces.
                return MainWifiController.Formula.DecToAscii(Characteristic?.Value == null ? null : string.Join<byte>(" ", Characteristic.Value));
            }
        }

        /// <summary>
        /// Reads the value from the device and then refreshes all three display properties. Only
        /// CharacteristicReadException is caught; a null Characteristic or any other failure
        /// reaches the caller.
        /// </summary>
        public async Task ReadValueAsync()
        {
            // Tags the console line printed in the catch, so the message can be traced to this
            // method.
            const string strCurrentMethodName = "ReadValueAsync";

            // If ReadAsync throws CharacteristicReadException, control jumps past the three raises
            // and bound views keep their earlier text.
            try
            {
                // The returned bytes are not used directly; the display properties read
                // Characteristic.Value again.
                await Characteristic.ReadAsync();

                // All three properties must be raised, because each one derives from
                // Characteristic.Value and none has its own backing field.
                RaisePropertyChanged(() => CharacteristicValue);
                RaisePropertyChanged(() => CharacteristicValueHexToAscii);
                RaisePropertyChanged(() => CharacteristicValueDecToAscii);
            }
            catch (CharacteristicReadException ex)
            {
                // The read failure is reported, logged and then swallowed, so the returned task
                // completes normally and callers cannot tell a failed read from a good one.
                AppCenterController.SendInformationToAppCenterAsync(ex);

                DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "Exception caught.", ex.Message);
            }
        }

        /// <summary>
        /// Subscribes to value notifications and then turns them on at the device.
        /// </summary>
        public async Task StartUpdates()
        {
            const string strCurrentMethodName = "StartUpdates";

            // Unlike ReadValueAsync, this catches every exception type. A null Characteristic is
            // therefore reported and logged here instead of reaching the caller.
            try
            {
                // The handler is attached before updates start so that no early notification is
                // missed. Each call adds another subscription, and nothing shown removes it.
                Characteristic.ValueUpdated += CharacteristicOnValueUpdated;
                // If this call throws, the handler attached just above stays subscribed even
                // though updates were not started at the device.
                await Characteristic.StartUpdatesAsync();
            }
            catch (System.Exception ex)
            {
                AppCenterController.SendInformationToAppCenterAsync(ex);

                DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "Exception caught.", ex.Message);
            }
        }
        /// <summary>
        /// Ignores both sender and event arguments. The new bytes are picked up when the bound
        /// getters read Characteristic.Value again.
        /// </summary>
        private void CharacteristicOnValueUpdated(object sender, Plugin.BLE.Abstractions.EventArgs.CharacteristicUpdatedEventArgs characteristicUpdatedEventArgs)
        {
            // Goes through the virtual method, so an override in a subclass also runs on every
            // notification.
            UpdateValues();
        }

        /// <summary>
        /// Called on every notification. Override it to refresh further views, and keep these
        /// raises in place.
        /// </summary>
        public virtual void UpdateValues()
        {
            // Each raise makes bound views call the matching getter, which recomputes its text
            // from Characteristic.Value at that moment.
            RaisePropertyChanged(() => CharacteristicValue);
            RaisePropertyChanged(() => CharacteristicValueHexToAscii);
            RaisePropertyChanged(() => CharacteristicValueDecToAscii);
        }

        /// <summary>
        /// Empty by default; subclasses may override it.
        /// </summary>
        public virtual void DemoMode()
        {
        }

        /// <summary>
        /// Works out when electrolysis switches off on a METEORXC model: pump start plus production
        /// length, written to Characteristic2.ely_auto_off as "H:MM". Other model numbers leave
        /// ely_auto_off untouched.
        /// </summary>
        public void GetElyAutoOff()
        {
            // Tags every console line this method prints.
            string strCurrentMethodName = "GetElyAutoOff";

            // A failure anywhere below, such as a null view model along the MainWifiController
            // chains, lands in the catch. Because ely_auto_off is assigned as the very last step,
            // a failure leaves its old text in place.
            try
            {
                // ModelNumber is compared as an exact, case-sensitive string.
                if (Controllers.ConfigurationController.ModelNumber == "METEORXC")
                {
                    // The start value is treated below as hours, with a fractional part standing
                    // for a half hour, so 7,5 means 7:30.
                    double hours_begin = MainWifiController.BleController.DeviceBleListVM.Characteristic1.p1_on_halfhours;
                    // This line and the next print the same start value, first as read from its
                    // source and then from the local copy.
                    DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "hours_begin", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p1_on_halfhours);
                    DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "hours_begin", hours_begin);

                    // The production length is treated like the start: whole hours, with a
                    // fractional part meaning an extra half hour.
                    double hours_duration = MainWifiController.BleController.DeviceBleListVM.Characteristic3.prod_clc;
                    DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "hours_duration", MainWifiController.BleController.DeviceBleListVM.Characteristic3.prod_clc);
                    DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "hours_duration", hours_duration);

                    // Worked example: begin 7 and duration 5,5 give 12,5. The half hour in this
                    // sum is removed again at the rounding-down step, and the minutes are rebuilt
                    // separately below.
                    double hours_final = hours_begin + hours_duration;
                    // These two lines print the two inputs under the hours_final label, and the
                    // third prints their sum.
                    DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "hours_final", hours_begin);
                    DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "hours_final", hours_duration);
                    DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "hours_final", hours_final);

                    // Reduced to "1" when the start value has a half hour and to "0" otherwise. An
                    // even digit is read as ":00" and an odd one as ":30".
                    string strMinutesBegin = hours_begin % 1 != 0 ? "1" : "0";
                    // Both lines print the raw start value before its half-hour digit is turned
                    // into minutes text.
                    DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "minutes_begin", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p1_on_halfhours);
                    DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "minutes_begin", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p1_on_halfhours);
                    DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "minutes_begin", strMinutesBegin);

                    // Only single digits land here because the previous step reduced the text to
                    // one digit.
                    if (strMinutesBegin == "0" || strMinutesBegin == "2" || strMinutesBegin == "4" || strMinutesBegin == "6" || strMinutesBegin == "8")
                    {
                        // Example: begin 7 gives "0" above and so "00" here.
                        strMinutesBegin = "00";
                    }
                    if (strMinutesBegin == "1" || strMinutesBegin == "3" || strMinutesBegin == "5" || strMinutesBegin == "7" || strMinutesBegin == "9")
                    {
                        // Example: begin 7,5 gives "1" above and so "30" here.
                        strMinutesBegin = "30";
                    }
                    DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "minutes_begin", strMinutesBegin);

                    // The duration's text form feeds only the debug line that follows. One of the
                    // two branches below always replaces it.
                    string strMinutesDuration = MainWifiController.BleController.DeviceBleListVM.Characteristic3.prod_clc.ToString();
                    DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "minutes_duration", strMinutesDuration);

                    // A fractional duration means a half hour, so minutes become "30".
                    if (hours_duration % 1 != 0)
                    {
                        strMinutesDuration = "30";
                        // The test is numeric, so it gives the same answer whatever decimal
                        // separator the current culture would use in the printed text.
                        DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "minutes_duration Contains ,");
                    }
                    else
                    {
                        strMinutesDuration = "00";
                        DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "minutes_duration does not Contains ,");
                    }
                    DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "minutes_duration", strMinutesDuration);

                    // Set by exactly one of the three cases below.
                    string strMinutesFinal = "";

                    // Example: begin 7 and duration 5 both give "00", so the minutes are "00" and
                    // the floored sum 12 becomes "12:00".
                    if (strMinutesBegin == "00" && strMinutesDuration == "00")
                    {
                        strMinutesFinal = "00";
                        DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "0, 0 = 0");
                    }
                    // Exactly one of the two parts has a half hour, so the result keeps the hour
                    // and shows ":30".
                    if (strMinutesBegin == "00" && strMinutesDuration == "30" || strMinutesBegin == "30" && strMinutesDuration == "00")
                    {
                        // Example: begin 7,5 and duration 5 give "30" and "00". The sum 12,5 is
                        // floored to 12 below, giving "12:30".
                        strMinutesFinal = "30";
                        DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "30, 0 = 30");
                    }
                    // Two half hours make a full hour, so the hour is carried and minutes reset to
                    // "00". Example: begin 8:30, duration 4:30 gives whole hours 8 plus 4 plus 1,
                    // shown as "13:00".
                    if (strMinutesBegin == "30" && strMinutesDuration == "30")
                    {
                        // For exact half hours this equals the plain sum. For other fractions it
                        // differs: 8,25 plus 4,25 gives 13 here, but 12,5 from the sum.
                        hours_final = System.Math.Floor(hours_begin) + System.Math.Floor(hours_duration) + 1;
                        strMinutesFinal = "00";
                        DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "60, 0 = 60");
                    }

                    // Wraps past midnight once. Only values above 24 are reduced, so a total of
                    // exactly 24 stays "24", and anything above 48 is still over 24 after one
                    // subtraction.
                    if (hours_final > 24)
                    {
                        // Example: begin 22,5 and duration 3 sum to 25,5, which becomes 1,5 here
                        // and is floored to 1 below, giving "1:30".
                        hours_final = hours_final - 24;
                    }

                    // Drops a half hour left over in the sum and keeps the whole hour, so the half
                    // hour is carried only by strMinutesFinal.
                    hours_final = System.Math.Floor(hours_final);

                    // These print the two parts that are joined into the stored text.
                    DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "hours_final", hours_final);
                    DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "minutes_final", strMinutesFinal);

                    // A floored double prints with no fractional part, and the hour gets no
                    // leading zero, so results look like "1:30" or "13:00".
                    MainWifiController.BleController.DeviceBleListVM.Characteristic2.ely_auto_off = hours_final.ToString() + ":" + strMinutesFinal;
                }
            }
            catch (System.Exception ex)
            {
                // The method returns normally after the report and the log line, and the caller
                // sees no error.
                AppCenterController.SendInformationToAppCenterAsync(ex);

                DebugController.PrintToConsole(this.GetType().Name, strCurrentMethodName, "INFOS", "Exception caught.", ex.Message);
            }
        }
        #region RXGEN
        /// <summary>
        /// Backing fields for the change-notifying properties of this region, such as mode_fct1 and
        /// MF_FILT below. Each shown property reads and writes only its own field.
        /// </summary>
        private string _mode_fct1;
        private Controllers.ModesFct _mf_filt;

        /// <summary>
        /// Read and written only through MF_FILT_index.
        /// </summary>
        private int __mf_filt_index;
        private bool _is_MF_FILT_PROG;
        private bool _is_MF_FILT_AUTO;
        private Controllers.ModesFct _mf_proj;

        private int _mf_proj_index;
        private bool _is_MF_PROJ_PROG;
        private bool _is_MF_PROJ_AUTO;
        /// <summary>
        /// The electrolysis mode is kept in three ModesFct fields, _MF_ELYS, _MF_ELYS_5 and
        /// _MF_ELYS_6, each with its own int index field.
        /// </summary>
        private Controllers.ModesFct _MF_ELYS;

        private int _MF_ELYS_index;
        private Controllers.ModesFct _MF_ELYS_5;

        private int _MF_ELYS_5_index;
        private Controllers.ModesFct _MF_ELYS_6;

        private int _MF_ELYS_6_index;
        private bool _MF_ELYS_is_REG;
        private bool _MF_ELYS_is_OFF_or_REG;
        private bool _MF_ELYS_is_PROG;
        private bool _MF_ELYS_is_AUTO;
        /// <summary>
        /// Uses ModespH rather than ModesFct, and sits beside its own display string and index.
        /// </summary>
        private Controllers.ModespH _MF_RPH;

        private string _MF_RPH_display;
        private int _MF_RPH_index;
        private string _mode_fct2;
        private Controllers.ModesFct _mf_aux1;

        private int _mf_aux1_index;
        private bool _is_MF_AUX1_PROG;
        private bool _is_MF_AUX1_AUTO;
        private Controllers.ModesFct _mf_aux2;

        private int _mf_aux2_index;
        private string _vit_prgf;
        private string _el_choc;
        private string _p1_on;
        private int _p1_on_fullfhours;

        private string _p1_on_fullfhours_display;
        private double _p1_on_halfhours;

        private string _p1_auto_off;
        private string _ely_auto_off;
        private string _p1_off;
        private int _p1_off_fullfhours;

        private double _p1_off_halfhours;
        private string _p2_on;
        private int _p2_on_fullfhours;

        private double _p2_on_halfhours;
        private string _p2_off;
        private int _p2_off_fullfhours;

        private double _p2_off_halfhours;
        private bool _p2_off_isvisible;
        private bool _p2_isvisible;

        private bool _p3_isvisible;
        private bool _p3_off_isvisible;
        private string _p3_on;
        private int _p3_on_fullfhours;

        private double _p3_on_halfhours;
        private string _p3_off;
        private int _p3_off_fullfhours;

        private double _p3_off_halfhours;
        private string _prj_on;
        private int _prj_on_fullhours;

        private double _prj_on_halfhours;
        private string _prj_off;
        private int _prj_off_fullhours;

        private double _prj_off_halfhours;
        private string _prj_auto_on;
        private string _prj_auto_off;

        private string _ax1_on;
        private int _ax1_on_fullhours;

        private double _ax1_on_halfhours;
        private string _ax1_off;
        private int _ax1_off_fullhours;

        private double _ax1_off_halfhours;

        private string _aux1_auto_off;
        private string _ax2_on;
        private int _ax2_on_fullhours;

        private double _ax2_on_halfhours;
        private string _ax2_off;
        private int _ax2_off_fullhours;

        private double _ax2_off_halfhours;
        private string _prj_auto;
        private double _prj_auto_halfhours;

        private double _default_time_index;
        private string _aux1_clc;
        private double _aux1_clc_halfhours;
        private string _elb_conf1;

        private int _ELB_CELL;
        private Controllers.ModesXlc _ELB_XLC;

        private bool _AUX1_3;
        private bool _AUX1_4;
        private bool _AUX1_4_REG;
        private bool _ELB_XOEM;

        private bool _M2B_VFM0;
        private bool _M2B_VFM1;
        private bool _M2B_CELL;
        private bool _M2B_CELH;
        private bool _M2B_LSC;
        private bool _M2B_XLC0;
        private bool _M2B_XLC1;
        private bool _M2B_XOEM;
        private bool _M2B_ELYS;
        private bool _M2B_RPH;
        private bool _M2B_ORP;
        private bool _M2B_ASX1;
        private bool _M2B_ASX2;
        private bool _M2B_OEM;

        private string _elb_conf2;
        private bool _ELB_ELYS;
        private bool _ELB_RPH;
        private bool _ELB_XPH;
        private bool _ELB_RPH_XPH;
        private bool _ELB_ORP;
        private string _cfg_ela;
        private Controllers.ModesOem _CFG_OEM;

        private string _cnt_lnk;
        private double _v_iprod;
        private double _ph_r;
        private double _etat;
        private double _erreur;

        private double _ph_set;
        private int _orp_r;
        private int _orp_set;

        private bool _is_XC_ZALLAZO;
        private double _set_temp_half_degrees;
        private double _set_temp_degrees;

        private string _ely_on;
        private int _ely_on_fullhours;

        private double _ely_on_halfhours;
        private string _ely_off;
        private int _ely_off_fullhours;

        private double _ely_off_halfhours;
        private double _phox_set;
        private string _etat_m2b;

        private bool _ec_filt;
        private bool _ec_proj;
        private bool _ec_aux1;
        private bool _ec_aux2;
        private string _etat1_m2b;

        private bool _ec_ipf;
        private bool _ec_mff;
        private bool _ec_evr;
        private string _etat2_m2b;

        private bool _ec_mfd;
        private bool _ec_mftm;
        private bool _ec_mfch;
        private bool _ec_mfg;
        private string _forcedMarchReason;

        private bool _ec_couv;
        private string _etat3_m2b;
        private string _errors;

        private bool _w_nocal;
        private bool _err_call;
        private bool _err_temp;
        private bool _ERR_TEST;
        private bool _err_link;

        private string _alarms;
        private bool _w_tmin;
        private bool _w_gel;
        private bool _w_ilow;
        private bool _w_ihigh;

        private bool _w_nsecu;
        private bool _w_evro;
        private bool _w_nhigh;
        private double _water_temp;

        private string _water_temp_celcius;
        private string _water_temp_fahrenheit;
        private string _water_temp_celcius_fahrenheit;
        private double _filt_clc;

        private double _level;
        private string _level_display;
        private double _power_clc;
        private double _color_nr;
        private Controllers.PoolLevels _poollevel;

        private string _powerLightIcon;
        private string _lightIcon;
        private string _waterLevelIcon;
        private string _coverIcon;
        private string _isActiveTemperature;

        private string _isActiveWaterLevel;
        private string _isActiveFiltration;
        private bool _isVisibleModesFiltration;
        private string _etat_elb;

        private bool _EC_FLOW;
        private bool _EC_ELYS;
        private bool _EC_PROD;
        private string _etat1_elb;

        private bool _EC_GEL;
        private bool _W_MFF;
        private Controllers.Polar _EC_POLAR;
        private bool _EC_CALOX;
        private bool _EC_MFPR;

        private string _EC_POLAR_label;
        private bool _EC_PWAIT;
        private bool _EC_PRODUC;
        private string _IsActiveElectrolyse;
        private string _etat2_elb;

        private bool _EC_PCF;
        private bool _EC_ILOW;
        private bool _EC_IHIGH;
        private bool _W_IPHI;
        private bool _W_IPLO;

        private bool _W_TMAX;
        private double _prod_24h;
        private double _cnt_p_min;
        private string _elec_actual_time;

        private double _prod_clc;
        private string _etat_elc;
        private bool _EC_PHON;
        private bool _EC_CALB;
        private bool _EC_RAZ;

        private bool _EC_FICA;
        private bool _EC_VFF;
        private bool _EC_NCF;
        private bool _EC_IPS;
        private bool _EC_TIRC;

        private bool _EC_TEST;
        private bool _EC_PHOK;
        private bool _EC_UDT;
        private bool _EC_DPH;
        private string _IsActivePh;

        private string _IsActiveORP;
        private string _err_elc;
        private bool _W_PHLO;
        private bool _W_PHHI;
        private bool _W_PHBV;

        private bool _W_PHVM;
        private bool _ERR_DPH;
        private bool _ERR_PHOX;
        private bool _ERR_MPH;
        private string _err_elb;

        private bool _ERR_CMPH;
        private bool _ERR_CALP;
        private bool _ERR_CFG;
        private bool _ERR_CELL;
        private bool _ERR_CALX;

        private bool _ERR_FILT;
        private bool _ERR_MORP;
        private bool _NO_LINK;

        private string _mode_orp;
        private Controllers.ModesORP _MF_ORP;

        private int _MF_ORP_index;
        private string _etat_mox;
        private bool _EC_PPE_OX;
        private string _err_mox;
        private bool _ERR_CMORP;

        private bool _EC_BVOX;
        private bool _EC_BVPH;
        private bool _EH_VMAXX;
        private string _mode_ph;
        private double _ph_c;

        private string _ph_c2;
        private string _etat_mph;
        private bool _EH_PPE_PH;
        private string _err_mph;
        private bool _EH_VMAXP;

        private double _x_power;
        private double _n_prod;
        private double _el_sel;
        private double _phox_r;
        private double _phox_ema;

        private string _m2b_conf1;
        private string _m2b_pvv;
        private Controllers.Proj _m2b_prj;

        private string _m2b_prj_display;
        private Controllers.Aux1 _m2b_aux1;
        private string _m2b_ax1_display;
        private bool _aux1ModeIsVisible;
        private string _m2b_conf2;

        private Controllers.WaterLevels _m2b_niv;
        private string _m2b_niv_display;
        private bool _waterLevelIsVisible;
        private bool _m2b_pch;
        private string _m2b_aux2;

        private string _m2b_conf3;
        private string _m2b_conf4;
        private int _el_lum;
        private int _el_spd;
        private string _aux1Icon;

        private bool _isHeater;
        private double _el_poolv;
        private double _cnt_prod;

        /// <summary>
        /// The setters below raise a change notification only when the value actually differs, so
        /// writing the same value again does not refresh bound views.
        /// </summary>
        public string mode_fct1
        {
            get
            {
                return _mode_fct1;
            }
            set
            {
                // Strings are compared by value, ordinal and case-sensitive, so only text that
                // differs in some character counts as a change. Writing null over null raises
                // nothing.
                if (value != _mode_fct1)
                {
                    _mode_fct1 = value;
                    // The expression lambda lets RaisePropertyChanged take the property name from
                    // code, so a rename keeps the notification matched to its property.
                    RaisePropertyChanged(() => mode_fct1);
                }
            }
        }

        public Controllers.ModesFct MF_FILT
        {
            get
            {
                return _mf_filt;
            }
            set
            {
                // ModesFct is compared with !=. For a reference type this is a reference
                // comparison unless the type defines its own operator.
                if (value != _mf_filt)
                {
                    _mf_filt = value;
                    RaisePropertyChanged(() => MF_FILT);
                }
            }
        }

        /// <summary>
        /// Paired with MF_FILT, but each setter raises only for its own name. Keeping the mode and
        /// its index in step is left to the code that writes them.
        /// </summary>
        public int MF_FILT_index
        {
            get
            {
                return __mf_filt_index;
            }
            set
            {
                // Integer comparison, so writing the current index again raises nothing.
                if (value != __mf_filt_index)
                {
                    __mf_filt_index = value;
                    RaisePropertyChanged(() => MF_FILT_index);
                }
            }
        }

        /// <summary>
        /// Is_MF_FILT_PROG and Is_MF_FILT_AUTO are separate flags, and nothing here stops both from
        /// being true at once.
        /// </summary>
        public bool Is_MF_FILT_PROG
        {
            get
            {
                return _is_MF_FILT_PROG;
            }
            set
            {
                if (value != _is_MF_FILT_PROG)
                {
                    _is_MF_FILT_PROG = value;
                    RaisePropertyChanged(() => Is_MF_FILT_PROG);
                }
            }
        }

        public bool Is_MF_FILT_AUTO
        {
            get
            {
                return _is_MF_FILT_AUTO;
            }
            set
            {
                if (value != _is_MF_FILT_AUTO)
                {
                    _is_MF_FILT_AUTO = value;
                    RaisePropertyChanged(() => Is_MF_FILT_AUTO);
                }
            }
        }

        /// <summary>
        /// Follows the MF_FILT pattern, so the same reference-comparison note for ModesFct applies
        /// here.
        /// </summary>
        public Controllers.ModesFct MF_PROJ
        {
            get
            {
                return _mf_proj;
            }
            set
            {
                if (value != _mf_proj)
                {
                    _mf_proj = value;
                    RaisePropertyChanged(() => MF_PROJ);
                }
            }
        }

        /// <summary>
        /// Paired with MF_PROJ in the same way MF_FILT_index is paired with MF_FILT.
        /// </summary>
        public int MF_PROJ_index
        {
            get
            {
                return _mf_proj_index;
            }
            set
            {
                if (value != _mf_proj_index)
                {
                    _mf_proj_index = value;
                    RaisePropertyChanged(() => MF_PROJ_index);
                }
            }
        }

        public bool Is_MF_PROJ_PROG
        {
            get
            {
                return _is_MF_PROJ_PROG;
            }
            set
            {
                if (value != _is_MF_PROJ_PROG)
                {
                    _is_MF_PROJ_PROG = value;
                    RaisePropertyChanged(() => Is_MF_PROJ_PROG);
                }
            }
        }

        public bool Is_MF_PROJ_AUTO
        {
            get
            {
                return _is_MF_PROJ_AUTO;
            }
            set
            {
                if (value != _is_MF_PROJ_AUTO)
                {
                    _is_MF_PROJ_AUTO = value;
                    RaisePropertyChanged(() => Is_MF_PROJ_AUTO);
                }
            }
        }

        /// <summary>
        /// MF_ELYS, MF_ELYS_5 and MF_ELYS_6 each notify only for their own name. A view bound to
        /// one of them is not refreshed by writes to another.
        /// </summary>
        public Controllers.ModesFct MF_ELYS
        {
            get
            {
                return _MF_ELYS;
            }
            set
            {
                if (value != _MF_ELYS)
                {
                    _MF_ELYS = value;
                    RaisePropertyChanged(() => MF_ELYS);
                }
            }
        }

        public int MF_ELYS_index
        {
            get
            {
                return _MF_ELYS_index;
            }
            set
            {
                if (value != _MF_ELYS_index)
                {
                    _MF_ELYS_index = value;
                    RaisePropertyChanged(() => MF_ELYS_index);
                }
            }
        }

        public Controllers.ModesFct MF_ELYS_5
        {
            get
            {
                return _MF_ELYS_5;
            }
            set
            {
                if (value != _MF_ELYS_5)
                {
                    _MF_ELYS_5 = value;
                    RaisePropertyChanged(() => MF_ELYS_5);
                }
            }
        }

        public int MF_ELYS_5_index
        {
            get
            {
                return _MF_ELYS_5_index;
            }
            set
            {
                if (value != _MF_ELYS_5_index)
                {
                    _MF_ELYS_5_index = value;
                    RaisePropertyChanged(() => MF_ELYS_5_index);
                }
            }
        }

        public Controllers.ModesFct MF_ELYS_6
        {
            get
            {
                return _MF_ELYS_6;
            }
            set
            {
                if (value != _MF_ELYS_6)
                {
                    _MF_ELYS_6 = value;
                    RaisePropertyChanged(() => MF_ELYS_6);
                }
            }
        }

        public int MF_ELYS_6_index
        {
            get
            {
                return _MF_ELYS_6_index;
            }
            set
            {
                if (value != _MF_ELYS_6_index)
                {
                    _MF_ELYS_6_index = value;
                    RaisePropertyChanged(() => MF_ELYS_6_index);
                }
            }
        }

        public bool MF_ELYS_is_REG
        {
            get
            {
                return _MF_ELYS_is_REG;
            }
            set
            {
                // As with the other flags, writing the current value raises nothing, so a
                // dependent view refreshes only on an actual change.
                if (value != _MF_ELYS_is_REG)
                {
                    _MF_ELYS_is_REG = value;
                    RaisePropertyChanged(() => MF_ELYS_is_REG);
                }
            }
        }
        #endregion
    }
}
