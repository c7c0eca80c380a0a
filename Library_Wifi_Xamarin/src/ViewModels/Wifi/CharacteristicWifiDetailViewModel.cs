/*
 * Holds the last received characteristic text and many bindable pool settings (filtration,
 * projector, electrolysis, pH, auxiliary outputs) for a detail screen, built on the change
 * notification from BaseViewModel. UpdateValues stores the raw text and raises
 * CharacteristicValue. Each public property here wraps one private field: its setter compares the
 * new value with the stored one and only on a difference stores it and raises the property's
 * change event, so assigning the same value again notifies nothing. The mode enums and their
 * matching int index properties are separate fields that do not update each other, so code that
 * assigns a mode keeps its index and flags in step itself. The only derived value is
 * display_ph_setpoint, which reads MF_RPH and has its change raised by the MF_RPH and MF_RPH_index
 * setters.
 */
using Library_Wifi_Xamarin.Controllers;
using System;

namespace Library_Wifi_Xamarin.ViewModels.Wifi
{
    public partial class CharacteristicWifiDetailViewModel : BaseViewModel
    {
        #region settings
        /// <summary>
        /// Backing field for Projector. It holds the enum's default value until the setter first
        /// assigns a different one.
        /// </summary>
        Proj _projector;
        string _mode_fct1; // Filtration pompe 1 = Arrêt,Marche,2,3,ON/OFF Cyclique
        ModesFct _mf_filt;
        /// <summary>
        /// Backing field for MF_FILT_index. The double leading underscore is part of the name and
        /// is used as written in that property.
        /// </summary>
        int __mf_filt_index;
        /// <summary>
        /// The MF_FILT setter does not touch this flag or the next one, so code that changes the
        /// filtration mode must update them too.
        /// </summary>
        bool _is_MF_FILT_PROG;
        bool _is_MF_FILT_AUTO;

        ModesFct _mf_proj; // "Arrêt,1,2,3,C4,AUT,I, ,O,-,C5,\nProjecteur"
        int _mf_proj_index;
        bool _is_MF_PROJ_PROG;
        bool _is_MF_PROJ_AUTO;

        /// <summary>
        /// Enum value and int index share one line but are separate fields. Neither setter touches
        /// the other, so they can disagree if only one is assigned.
        /// </summary>
        ModesFct _MF_ELYS; int _MF_ELYS_index; // "Arrêt,1,2,3,4,5,6,REG,I,C3,-, ,C5,C4,\nPolarité inversée";
        ModesFct _MF_ELYS_5; int _MF_ELYS_5_index; // "5,B4,\nPolarité Inversée" ;
        ModesFct _MF_ELYS_6; int _MF_ELYS_6_index; // "6,B4,\nPolarité Inversée" ;
        /// <summary>
        /// These two flags are stored independently of _MF_ELYS. The MF_ELYS setter leaves them
        /// unchanged, and nothing here keeps the second true when the first is true.
        /// </summary>
        bool _MF_ELYS_is_REG;
        bool _MF_ELYS_is_OFF_or_REG;
        
        /// <summary>
        /// MF_RPH is the only input of display_ph_setpoint, which is why both pH setters raise that
        /// property as well.
        /// </summary>
        ModespH _MF_RPH; int _MF_RPH_index; // "Arrêt,AUT,PV,V,M,pH-,pH+,-,-,-,-,-,-,-,-,-,-,-,-,-,-,-,C3,\npH";
        /// <summary>
        /// Computed on every read with no backing field, so it cannot notify on its own. For
        /// example, MF_RPH = ModespH.pH_plus gives true, while any value other than pH_minus or
        /// pH_plus, including the enum default, gives false.
        /// </summary>
        public bool display_ph_setpoint // display conf Values
        { get { return (MF_RPH == ModespH.pH_minus || MF_RPH == ModespH.pH_plus); } }
        string _mode_fct2; // Conf Elec = filt , Aux1, ORP/pH, Chlore
        ModesFct _mf_aux1; // ="Arrêt,Marche,1,2,3,AUT,SAL,EOF,\nAux 1"; // 8=Tout Arreter Rinçage 
        int _mf_aux1_index;
        bool _is_MF_AUX1_PROG;
        bool _is_MF_AUX1_AUTO;
        
        ModesFct _mf_aux2; // ="Arrêt,Marche,1,2,3,AUT,I, ,O,CENT,EOFF,\nAux 2";
        int _mf_aux2_index;
     

        string _vit_prgf; // "Arrêt,Auto,Eco,Norm,Boost,\nMode si FE Prog";
        string _el_choc; // "Manuel,Auto,\nChloc"

        string _p1_on; // "REF 1 ON HH:MM" -2h+22h34min;
        /// <summary>
        /// Each schedule point keeps its text form next to an int and a double in separate fields.
        /// None of these fields is derived from another here, so each must be set on its own.
        /// </summary>
        int _p1_on_fullfhours;
        double _p1_on_halfhours;
        string _p1_auto_off; // - Auto AUT
        string _p1_off; // "REF 1 OFF HH:MM" -2h+22h34min
        int _p1_off_fullfhours;
        double _p1_off_halfhours;
        
        string _p2_on; // "REF 2 ON HH:MM" -2h+22h34min
        int _p2_on_fullfhours;
        double _p2_on_halfhours;
        string _p2_off; // "REF 2 OFF HH:MM" -2h+22h34min
        int _p2_off_fullfhours;
        double _p2_off_halfhours;
        bool _p2_off_isvisible;

        bool _p3_isvisible;
        bool _p3_off_isvisible; /// not used on datas screen
        string _p3_on; // "REF 3 ON" -2h+22h34min
        int _p3_on_fullfhours;
        double _p3_on_halfhours;
        string _p3_off; // "REF 3 OFF" -2h+22h34min
        int _p3_off_fullfhours;
        double _p3_off_halfhours;

        string _prj_on; // "REF P ON HH:MM" -2h+22h34min
        int _prj_on_fullhours;
        double _prj_on_halfhours;
        string _prj_off; // "REF P OFF HH:MM" -2h+22h34min
        int _prj_off_fullhours;
        double _prj_off_halfhours;
        string _prj_auto_on; // "REF P AUTO ON [°]" +10.2
        string _prj_auto_off; // "REF P AUTO OFF [°]" +10.2
        
        string _ax1_on; // "REF A1 ON HH:MM" - 2h+22h34min
        int _ax1_on_fullhours;
        double _ax1_on_halfhours;
        string _ax1_off; // "REF A1 OFF HH:MM" - 2h+22h34min
        int _ax1_off_fullhours;
        double _ax1_off_halfhours;
        string _aux1_auto_off; // "REF A1 AUTO OFF x,y" +10.2
        
        string _ax2_on; // "REF A2 ON HH:MM" -2h+22h34min
        int _ax2_on_fullhours;
        double _ax2_on_halfhours;
        string _ax2_off; // "REF A2 OFF HH:MM" -2h+22h34min
        int _ax2_off_fullhours;
        double _ax2_off_halfhours;

        string _prj_auto; // "AUTO Proj Conf -20-20.1"
        double _prj_auto_halfhours;
        /// <summary>
        /// Stored as a double and not an int, so a step that is not a whole number can be held
        /// unchanged.
        /// </summary>
        double _default_time_index; // increment/decrement value

        string _aux1_clc; // "AUTO Aux 1 Conf 0-0.1 +5"
        double _aux1_clc_halfhours;

        string _elb_conf1; // "Cellule 0-6,66 ELB_CELL XLc(0-0,66/Contrôle Externe)" C3, "ELB:XLC,XOEM" C4
        int _ELB_CELL;
        ModesXlc _ELB_XLC;
        bool _ELB_XOEM;

        string _elb_conf2; // "M/A,SOFT,ELYS,C1,PH,CONL ELB_CONF2";
        bool _ELB_ELYS;
        bool _ELB_RPH;
        bool _ELB_XPH;  
        bool _ELB_RPH_XPH;
        bool _ELB_ORP;

        string _cfg_ela; // int 0,1 = "+,RàZ ERRELA/ cfg ELA"; -
        ModesOem _CFG_OEM;
        
        string _cnt_lnk; //  +7 "cnt_lnk"
        
        double _v_iprod; // =+20= "V.Prod "

        double _ph_r; // per time index = "pH consigne" 
        double _ph_set;
        
        int _orp_r; // per time index
        int _orp_set;

        bool _is_XC_ZALLAZO;

        /// <summary>
        /// Two separate doubles for the temperature setpoint. Nothing in this class computes one
        /// from the other.
        /// </summary>
        double _set_temp_half_degrees;
        double _set_temp_degrees;
        #endregion

        #region datas
        string _ely_on; // "ELYS Durée On = $1 h $2:${(int)(60*System.Double.Parse($2))}"
        int _ely_on_fullhours;
        double _ely_on_halfhours;
        string _ely_off; // "ELYS Durée Off = $1 h $2:${(int)(60*System.Double.Parse($2))}"
        int _ely_off_fullhours;
        double _ely_off_halfhours;
     
        double _phox_set; // =(($1 & 0x40)*5) MPH-> phOx-consigne",M2B_CONFMPH", M2B_CONFMOX
                        
        string _etat_m2b; // ;"$((($1&20)>0)?\"Arrêt Grille,\":\"\")$((($1&10)>0)?\"Err Link,\":\"\")$((($1&2)>0)?\"Mode local Manu,\":\"\")$((($1&1)>0)?\"Erreur Com,\":\"\")ETAT_M2B"; $1=val && 0x23;
        bool _ec_filt;
        bool _ec_proj;
        bool _ec_aux1;
        bool _ec_aux2;
        string _etat1_m2b; // ="$((($1&80)>0)?\"FRC MARCHE,\":\"\")$((($1&40)>0)?\"FRC ARRET,\":\"\")$((($1&10)>0)?\"Force Ice,\":\"\")ETAT1_M2B" $1=val & 0xD0
        bool _ec_ipf;
        bool _ec_mff;
        bool _ec_evr;
        string _etat2_m2b; // "$((($1&40)>0)?\"MINI Deshumid,\":\"\")$((($1&8)>0)?\"Minuteur,\":\"\")$((($1&4)>0)?\"Choc Chlore,\":\"\")$((($1&2)>0)?\"Gel,\":\"\")ETAT2_M2B" $1=val & 0xCE
        bool _ec_mfd; 
        bool _ec_mftm; 
        bool _ec_mfch; 
        bool _ec_mfg; 
        /// <summary>
        /// Plain field with no property in this class, so changing it raises no notification.
        /// </summary>
        string _forcedMarchReason;
        bool _ec_couv;
        string _etat3_m2b; // "$((($1&4)>0)?\"Couverture,\":\"\")$((($1&2)>0)?\"Test On,\":\"\")$((($1&1)>0)?\"Force ON,\":\"\")ETAT3_M2B", $1 = val & 7

        string _errors; // ERR on errorfield
        bool _w_nocal;
        bool _err_call;
        bool _err_temp;
        bool _ERR_TEST;
        bool _err_link;

        string _alarms; //ALARM on alarmfield
        bool _w_tmin; 
        bool _w_gel;
        bool _w_ilow;
        bool _w_ihigh;
        bool _w_nsecu;
        bool _w_evro;
        bool _w_nhigh; 

        double _water_temp;

        /// <summary>
        /// Three separate strings beside the double _water_temp. Assigning _water_temp does not
        /// rewrite them, so each text must be set explicitly.
        /// </summary>
        string _water_temp_celcius;
        string _water_temp_fahrenheit;
        string _water_temp_celcius_fahrenheit;
        double _filt_clc;
        double _level; // "Niveau nappe"
       

        double _power_clc; // puissance calculée=" pwr_calc"
        double _color_nr; // "Step color"
        PoolLevels _poollevel;
        string _powerLightIcon;

        string _lightIcon;
        string _waterLevelIcon;
        string _coverIcon;  
        
        string _isActiveTemperature;
        string _isActiveWaterLevel;
        string _isActiveFiltration;

        bool _isVisibleModesFiltration;
        #endregion

        #region elb
        string _etat_elb; //   ="$((($1&40)>0)?\"Init,\":\"\")$((($1&20)>0)?\"Flow,\":\"\")$((($1&10)>0)?\"WARN!,\":\"\")$((($1&4)>0)?\"Limit,\":\"\")$((($1&2)>0)?\"ELYS,\":\"\")$((($1&1)>0)?\"Prod,\":\"\")ETAT_ELB";
        bool _EC_FLOW;
        bool _EC_ELYS;
        bool _EC_PROD;
        string _etat1_elb;// "$((($1&80)>0)?\"Gel,\":\"\")$((($1&100)>0)?\"Err_mff,\":\"\")$((($1&4)>0)?\"REG !,\":\"\")$((($1&2)>0)?\"(+-),\":\"\")$((($1&1)>0)?\"Polar,\":\"\")ETAT1_ELB"; $1=val & 85;
        bool _EC_GEL;
        bool _W_MFF;
        Polar _EC_POLAR;
        bool _EC_CALOX; 
        bool _EC_MFPR; 
        string _EC_POLAR_label; 
        bool _EC_PWAIT; 
        bool _EC_PRODUC; 
        string _IsActiveElectrolyse;

        string _etat2_elb; // "$((($1&40)>0)?\"OX_Fort,\":\"\")$((($1&20)>0)?\"Prod Forcée,\":\"\")$((($1&2)>0)?\"Forcage,\":\"\")$((($1&1)>0)?\"Anode?,\":\"\")ETAT2_ELB";
        bool _EC_PCF; 
        bool _EC_ILOW;
        bool _EC_IHIGH; 
        bool _W_IPHI; 
        bool _W_IPLO; 
        bool _W_TMAX;

        double _prod_24h; // ELB/10 ="Production des dernières 24 h"
        double _cnt_p_min; // = "CNT_P_MIN Cntr prod en μg"
        string _elec_actual_time; // ="Compteur"
        double _prod_clc;

        string _etat_elc;//  "$((($1&10)>0)?\"Ajout H2O2,\":\"\")$((($1&8)>0)?\"pH Pompe On,\":\"\")$((($1&4)>0)?\"pH OK,\":\"\")$((($1&2)>0)?\"pH Up,\":\"\")$((($1&1)>0)?\"Only, \":\"\")ETAT_ELC";
        bool _EC_PHON; 
        bool _EC_PHOK; 
        bool _EC_UDT; 
        bool _EC_DPH; 
        string _IsActivePh;
        string _IsActiveORP;

        string _err_elc; // : "$((($1&40)>0)?\"Mem_pH,\":\"\")ERROR1_ELC"; $1=val & 0xE0
        bool _W_PHLO; 
        bool _W_PHHI; 
        bool _W_PHBV; 
        bool _W_PHVM;
        bool _ERR_DPH;

        string _err_elb; // =$((($1&80)>0)?\"M_ORP,\":\"\")$((($1&40)>0)?\"M_pH,\":\"\")$((($1&2)>0)?\"Cmd ErrH2O2,\":\"\")$((($1&1)>0)?\"Cmd ErrCL,\":\"\")ERROR_ELB";
        bool _ERR_PHOX; 
        bool _ERR_MPH; 
        bool _ERR_CMPH; 
        bool _ERR_CALP; 
        bool _ERR_CFG; 
        bool _ERR_CELL; 
        bool _ERR_CALX;
        bool _ERR_FILT; 
        bool _ERR_MORP; 
        bool _NO_LINK;

        string _mode_orp; // = "Arrêt,Marche,1,2,3,AUT,ELY,C2,C4,-,-,-,-,\nConsigne ORP";
        ModesORP _MF_ORP; int _MF_ORP_index; 

        string _etat_mox; // ="$((($1&20)>0)?\"Pulse,\":\"\")$((($1&10)>0)?\"N_Prod,\":\"\")$((($1&4)>0)?\"OX_OK,\":\"\")$((($1&2)>0)?\"OX ++,\":\"\")$((($1&1)>0)?\"OX --,\":\"\")ETAT_MOX";
        bool _EC_PPE_OX;
        bool _ERR_CMORP;
        bool _EC_BVOX;

        string _mode_ph; // = "Arrêt,Marche,1,2,3,pH-,pH+,-,-,-,-,-,-,-,-,-,-,-,-,-,-,-,-,C2,C4,-,C3,\npH";
        bool _EC_BVPH;

        string _etat_mph; // "$((($1&80)>0)?\"Pulse_MPH,\":\"\")$((($1&40)>0)?\"PPE_pH,\":\"\")$((($1&20)>0)?\"pH_OFF,\":\"\")$((($1&10)>0)?\"pH_min,\":\"\")$((($1&2)>0)?\"pH_+,\":\"\")$((($1&1)>0)?\"pH_-,\":\"\")ETAT_MPH";
        bool _EH_PPE_PH;

        string _err_mox; // =$((($1&60)>0)?\"Many Errors => Pump OFF,\":\"\")$((($1&40)>0)?\"Calib_ORP,\":\"\")$((($1&20)>0)?\"Max pH/ORP BV,\":\"\")ERROR_MOX";
        bool _EH_VMAXX;

        string _err_mph; // =$((($1&40)>0)?\"Calib_pH,\":\"\")$((($1&20)>0)?\"Max_pH/ORP,\":\"\")ERROR_MPH";
        bool _EH_VMAXP;

        double _x_power; // puissance_réelle= = "Power Pwlevel" % 100.0
        double _n_prod; // = " Pwlev" ( true power)
        double _el_sel; // = "_E24 $1 ppm"  "El.Sel"
        double _phox_r; // ="ph consigne="
        double _phox_ema; // ="mesure phOx-ema="
        #endregion

        #region m2b
        string _m2b_conf1;
        string _m2b_pvv; // "PVV", M2B_PVV
        
        Proj _m2b_prj;
        string _m2b_prj_display;
        
        Aux1 _m2b_aux1;
        string _m2b_ax1_display;
        /// <summary>
        /// Starts as true, so until it is assigned, the Aux 1 mode counts as visible.
        /// </summary>
        bool _aux1ModeIsVisible=true;

        string _m2b_conf2;

        WaterLevels _m2b_niv;
        string _m2b_niv_display;
        /// <summary>
        /// Starts as false, the opposite default from _aux1ModeIsVisible, so the water level counts
        /// as hidden until it is set.
        /// </summary>
        bool _waterLevelIsVisible=false;
       
        bool _m2b_pch;
        
        string _m2b_aux2; // Arrêt,Marche,1,2,3,AUT,SAL,EOF,-,-,-,-,-,C4,-,C5,\nAux 1

        string _m2b_conf3;
        
        string _m2b_conf4;

        int _el_lum;
        int _el_spd;

        string _aux1Icon;
        bool _isHeater;

        double _el_poolv; // "Pool volume (/100 m3)"
        double _cnt_prod;

        string _brightnessLightIcon;
        string _brightness1LightIcon;
        string _brightness2LightIcon;
        string _brightness3LightIcon;
        string _brightness4LightIcon;

        string _speedLightIcon;
        string _speed1LightIcon;
        string _speed2LightIcon;
        string _speed3LightIcon;


        string _icon_white ;
        string _icon_white_warm ;
        string _icon_blue_deep ;
        string _icon_blue_lagoon ;
        string _icon_cyan ;
        string _icon_purple ;
        string _icon_magenta ;
        string _icon_pink ;
        string _icon_red ;
        string _icon_orange ;
        string _icon_green_emerald ;
        string _icon_favorite_color ;
        string _icon_fast_gradient ;
        string _icon_slow_rainbow ;
        string _icon_colors_parade ;
        string _icon_techno_rhythm ;
        string _icon_blue_variations ;
        string _icon_random_colors ;
        string _icon_random_parade ;
        string _icon_freeze_color ;

        #endregion



        /// <summary>
        /// An auto-property: assigning it directly raises no change event. Only UpdateValues both
        /// stores the value and notifies.
        /// </summary>
        public string CharacteristicValue { get; set; }
        /// <summary>
        /// Stores the raw text exactly as passed, with no parsing or null check, then notifies
        /// bindings. Because it is virtual, a derived class can override it to do more with the
        /// same string.
        /// </summary>
        public virtual void UpdateValues(string charac)
        {
            CharacteristicValue = charac;
            // Raised on every call, even when the text equals the previous value, unlike the
            // guarded property setters below.
            RaisePropertyChanged(() => CharacteristicValue);
        }

        /// <summary>
        /// Virtual with an empty body, so calling it on this class changes no state and raises
        /// nothing.
        /// </summary>
        public virtual void DemoMode(){ }

        #region cmd
        /// <summary>
        /// Projecteur c'est le choix de la lampe utilise sur la piscine
        /// </summary>
        public Proj Projector 
        {
            get { return _projector; }
            set
            {
                // Enum comparison by value. Assigning the current projector again returns without
                // notifying bindings.
                if (value != _projector)
                {
                    _projector = value;
                    RaisePropertyChanged(() => Projector);
                }
            }
        }

        /// <summary>
        /// Filtration pompe 1
        /// </summary>
        public string mode_fct1
        {
            get { return _mode_fct1; }
            set
            {
                // String inequality in C# compares contents, so an equal but separate string
                // instance still counts as no change. A change from null to an empty string does
                // count and notifies.
                if (value != _mode_fct1)
                {
                    _mode_fct1 = value;
                    RaisePropertyChanged(()=>mode_fct1);
                }
            }
        }
        /// <summary>
        /// C1/C2/rampe ou temperature
        /// </summary>
        public ModesFct MF_FILT
       {
            // A getter that only returns the field. Changing the mode here does not change
            // MF_FILT_index or the PROG and AUTO flags.
            get { return _mf_filt; }
            set
            {
                if (value != _mf_filt)
                {
                    _mf_filt = value;
                    RaisePropertyChanged(()=>MF_FILT);
                }
            }
            
        }
        /// <summary>
        /// Kept apart from MF_FILT, so it has its own notification. A view that binds to the index
        /// sees nothing when only the enum changes.
        /// </summary>
        public int MF_FILT_index
        {
            get { return __mf_filt_index; }
            set
            {
                if (value != __mf_filt_index)
                {
                    __mf_filt_index = value;
                    RaisePropertyChanged(() => MF_FILT_index);
                }
            }
        }
        /// <summary>
        /// Simple guarded flag: true and false each notify only when they differ from the current
        /// value.
        /// </summary>
        public bool Is_MF_FILT_PROG
        {
            get { return _is_MF_FILT_PROG; }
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
            get { return _is_MF_FILT_AUTO; }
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
        /// Projecteur
        /// </summary>
        public ModesFct MF_PROJ
        {
            // Same pattern as MF_FILT. MF_PROJ_index and the projector PROG and AUTO flags are
            // left as they are.
            get { return _mf_proj; }
            set
            {
                if (value != _mf_proj)
                {
                    _mf_proj = value;
                    RaisePropertyChanged(()=>MF_PROJ);
                }
            }
        }

        /// <summary>
        /// An independent int, with no range check against the number of projector modes.
        /// </summary>
        public int MF_PROJ_index
        {
            get { return _mf_proj_index; }
            set
            {
                if (value != _mf_proj_index)
                {
                    _mf_proj_index = value;
                    RaisePropertyChanged(() => MF_PROJ_index);
                }
            }
        }
        /// <summary>
        /// Set separately from MF_PROJ. The setter only stores the value and notifies.
        /// </summary>
        public bool Is_MF_PROJ_PROG
        {
            get { return _is_MF_PROJ_PROG; }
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
            get { return _is_MF_PROJ_AUTO; }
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
        /// elys
        /// </summary>
        public ModesFct MF_ELYS
        {
            // Assigning a new electrolysis mode does not recompute MF_ELYS_is_REG or
            // MF_ELYS_is_OFF_or_REG. Those must be assigned by whoever sets the mode.
            get { return _MF_ELYS; }
            set
            {
                if (value != _MF_ELYS)
                {
                    _MF_ELYS = value;
                    RaisePropertyChanged(()=>MF_ELYS);
                }
            }
        }
        /// <summary>
        /// Accepts any int, including negative values, because there is no bounds check before
        /// storing.
        /// </summary>
        public int MF_ELYS_index
        {
            get { return _MF_ELYS_index; }
            set
            {
                if (value != _MF_ELYS_index)
                {
                    _MF_ELYS_index = value;
                    RaisePropertyChanged(() => MF_ELYS_index);
                }
            }
        }
        
        /// <summary>
        /// A second ModesFct property beside MF_ELYS, with its own field and notification. Changing
        /// one leaves the other as it was.
        /// </summary>
        public ModesFct MF_ELYS_5
        {
            get { return _MF_ELYS_5; }
            set
            {
                if (value != _MF_ELYS_5)
                {
                    _MF_ELYS_5 = value;
                    RaisePropertyChanged(()=>MF_ELYS_5);
                }
            }
        }
        /// <summary>
        /// Paired with MF_ELYS_5 only by name. Neither setter updates the other.
        /// </summary>
        public int MF_ELYS_5_index
        {
            get { return _MF_ELYS_5_index; }
            set
            {
                if (value != _MF_ELYS_5_index)
                {
                    _MF_ELYS_5_index = value;
                    RaisePropertyChanged(() => MF_ELYS_5_index);
                }
            }
        }

        /// <summary>
        /// Same independent pattern as MF_ELYS_5, with its own field, index and event.
        /// </summary>
        public ModesFct MF_ELYS_6
       {
            get { return _MF_ELYS_6; }
            set
            {
                if (value != _MF_ELYS_6)
                {
                    _MF_ELYS_6 = value;
                    RaisePropertyChanged(()=>MF_ELYS_6);
                }
            }
        }
        /// <summary>
        /// Stored without validation, like the other index properties.
        /// </summary>
        public int MF_ELYS_6_index
        {
            get { return _MF_ELYS_6_index; }
            set
            {
                if (value != _MF_ELYS_6_index)
                {
                    _MF_ELYS_6_index = value;
                    RaisePropertyChanged(() => MF_ELYS_6_index);
                }
            }
        }

        /// <summary>
        /// Guarded so that repeated assignments of the same bool do not notify again.
        /// </summary>
        public bool MF_ELYS_is_REG
        {
            get { return _MF_ELYS_is_REG; }
            set
            {
                if (value != _MF_ELYS_is_REG)
                {
                    _MF_ELYS_is_REG = value;
                    RaisePropertyChanged(() => MF_ELYS_is_REG);
                }
            }
        }
        /// <summary>
        /// Independent of MF_ELYS_is_REG in this code: setting one does not adjust the other.
        /// </summary>
        public bool MF_ELYS_is_OFF_or_REG
        {
            get { return _MF_ELYS_is_OFF_or_REG; }
            set
            {
                if (value != _MF_ELYS_is_OFF_or_REG)
                {
                    _MF_ELYS_is_OFF_or_REG = value;
                    RaisePropertyChanged(() => MF_ELYS_is_OFF_or_REG);
                }
            }
        }

        /// <summary>
        /// pH
        /// </summary>
        public ModespH MF_RPH
        {
            get { return _MF_RPH; }
            set
            {
                // Only a real change of pH mode goes on to raise both events, so
                // display_ph_setpoint is re-read only when its input may have moved.
                if (value != _MF_RPH)
                {
                    _MF_RPH = value;
                    // Raised first so that bindings to the mode update before the dependent flag
                    // is re-read.
                    RaisePropertyChanged(()=>MF_RPH);
                    // Needed because display_ph_setpoint has no setter. Without this line, a view
                    // bound to it would keep showing the setpoint field after the mode left
                    // pH_minus or pH_plus.
                    RaisePropertyChanged(() => display_ph_setpoint); // conf preset

                }
            }
        }
        public int MF_RPH_index
        {
            get { return _MF_RPH_index; }
            set
            {
                // An index change alone does not alter MF_RPH, so display_ph_setpoint keeps the
                // same value unless MF_RPH is also assigned.
                if (value != _MF_RPH_index)
                {
                    _MF_RPH_index = value;
                    RaisePropertyChanged(() => MF_RPH_index);
                    // Makes a binding re-read the flag after an index change. The value returned
                    // still comes only from MF_RPH.
                    RaisePropertyChanged(() => display_ph_setpoint); // conf preset

                }
            }
        }
       
       
        /// <summary>
        /// Conf Elec = filtration, Aux1, ORP/pH, Chlore
        /// </summary>
        public string mode_fct2
        {
            // Same guarded string pattern as mode_fct1. The string is stored as is, with no
            // parsing into the Aux 1 or pH modes.
            get { return _mode_fct2; }
            set
            {
                if (value != _mode_fct2)
                {
                    _mode_fct2 = value;
                    RaisePropertyChanged(()=>mode_fct2);
                }
            }
        }

         /// <summary>
         /// Aux 1
         /// </summary>
        public ModesFct MF_AUX1
        {
            // Changing the Aux 1 mode leaves MF_AUX1_index and the Aux 1 PROG and AUTO flags
            // untouched.
            get { return _mf_aux1; }
            set
            {
                if (value != _mf_aux1)
                {
                    _mf_aux1 = value;
                    RaisePropertyChanged(()=> MF_AUX1);
                }
            }
        }
        /// <summary>
        /// No check against the number of Aux 1 modes: any int is stored and announced.
        /// </summary>
        public int MF_AUX1_index
        {
            get { return _mf_aux1_index; }
            set
            {
                if (value != _mf_aux1_index)
                {
                    _mf_aux1_index = value;
                    RaisePropertyChanged(() => MF_AUX1_index);
                }
            }
        }
        /// <summary>
        /// The MF_AUX1 setter does not update this flag or Is_MF_AUX1_AUTO, so they follow the mode
        /// only when set together with it.
        /// </summary>
        public bool Is_MF_AUX1_PROG
        {
            get { return _is_MF_AUX1_PROG; }
            set
            {
                if (value != _is_MF_AUX1_PROG)
                {
                    _is_MF_AUX1_PROG = value;
                    RaisePropertyChanged(() => Is_MF_AUX1_PROG);
                }
            }
        }
        /// <summary>
        /// Guarded like the other flags. Setting it to its current value raises no event.
        /// </summary>
        public bool Is_MF_AUX1_AUTO
        {
            get { return _is_MF_AUX1_AUTO; }
            set
            {
                if (value != _is_MF_AUX1_AUTO)
                {
                    _is_MF_AUX1_AUTO = value;
                    RaisePropertyChanged(() => Is_MF_AUX1_AUTO);
                }
            }
        }

        /// <summary>
        /// Aux 2
        /// </summary>
        public ModesFct MF_AUX2
        {
            // Same guarded enum pattern as MF_AUX1. Only a different value is stored and
            // announced.
            get { return _mf_aux2; }
            set
            {
                if (value != _mf_aux2)
                {
                    _mf_aux2 = value;
                    RaisePropertyChanged(()=>MF_AUX2);
                }
            }
        }
        #endregion
    }
}
