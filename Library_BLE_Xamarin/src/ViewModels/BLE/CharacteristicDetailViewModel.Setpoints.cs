/*
 * Holds bindable setpoint and configuration values for a characteristic detail screen, each kept
 * in a private backing field and announced to bindings through RaisePropertyChanged. Most setters
 * return early when the new value equals the stored one, so repeated assignments raise no event,
 * while the two temperature setters raise on every assignment. Raw readings such as ph_r, ph_set,
 * orp_r, orp_set and phox_set have read-only scaled companions, and each of those setters also
 * raises the companion's name so bound display values refresh with it. No setter here changes
 * another stored value, so callers must assign related values themselves, in any order.
 */
using Plugin.BLE.Abstractions.Contracts;
using System;
using Plugin.BLE.Abstractions;
using Library_BLE_Xamarin.Interfaces.BLE;
using Library_BLE_Xamarin.Interfaces;
using Library_BLE_Xamarin.ViewModels.Base;
using System.Runtime.CompilerServices;
using Library_BLE_Xamarin.Controllers;
using Acr.UserDialogs;

namespace Library_BLE_Xamarin.ViewModels.BLE
{
	public partial class CharacteristicDetailViewModel : BaseViewModel
	{
		#region AX2
		/// <summary>
		/// Stored as a double; the guard uses double.Equals, which treats NaN as equal to NaN, so
		/// assigning NaN twice raises only one change, unlike a plain == test.
		/// </summary>
		public double ax2_off_halfhours
		{
			get { return _ax2_off_halfhours; }
			set
			{
				// Compares through the getter rather than the field; the getter returns the field
				// unchanged, so the result is the same.
				if (value.Equals(this.ax2_off_halfhours))
					return;
				_ax2_off_halfhours = value;
				RaisePropertyChanged(() => ax2_off_halfhours);

			}
		}
		#endregion

		#region ECA PROJ
		public string prj_auto
		{
			get { return _prj_auto; }
			set
			{
				// String != compares by value, so assigning an equal string raises nothing, and
				// null to null is also treated as unchanged.
				if (value != _prj_auto)
				{
					_prj_auto = value;
					RaisePropertyChanged(() => prj_auto);
				}
			}
		}

		/// <summary>
		/// Kept apart from prj_auto; setting one does not recompute or notify the other.
		/// </summary>
		public double prj_auto_halfhours
		{
			get { return _prj_auto_halfhours; }
			set
			{
				if (value.Equals(this.prj_auto_halfhours))
					return;
				_prj_auto_halfhours = value;
				RaisePropertyChanged(() => prj_auto_halfhours);
			}
		}
		#endregion

		#region DEF TIME INDEX
		public double default_time_index
		{
			get { return _default_time_index; }
			set
			{
				if (value.Equals(this.default_time_index))
					return;
				_default_time_index = value;
				RaisePropertyChanged(() => default_time_index);
			}
		}
		#endregion

		#region AUX1
		public string aux1_clc
		{
			get { return _aux1_clc; }
			set
			{
				if (value != _aux1_clc)
				{
					_aux1_clc = value;
					RaisePropertyChanged(() => aux1_clc);
				}
			}
		}
		/// <summary>
		/// Kept apart from aux1_clc; the text and the half-hour count are each assigned on their
		/// own.
		/// </summary>
		public double aux1_clc_halfhours
		{
			get { return _aux1_clc_halfhours; }
			set
			{
				if (value.Equals(this.aux1_clc_halfhours))
					return;
				_aux1_clc_halfhours = value;
				RaisePropertyChanged(() => aux1_clc_halfhours);
			}
		}
		#endregion

		#region ELEC - ELB_CONF1
		/// <summary>
		/// Kept apart from ELB_CELL, ELB_XLC and ELB_XOEM below; assigning elb_conf1 does not set
		/// them, so each value must be assigned separately.
		/// </summary>
		public string elb_conf1
		{
			get { return _elb_conf1; }
			set
			{
				if (value != _elb_conf1)
				{
					_elb_conf1 = value;
					RaisePropertyChanged(() => elb_conf1);
				}
			}
		}

		public int ELB_CELL
		{
			get { return _ELB_CELL; }
			set
			{
				if (value != _ELB_CELL)
				{
					_ELB_CELL = value;
					RaisePropertyChanged(() => ELB_CELL);
				}
			}
		}

		public ModesXlc ELB_XLC
		{
			get { return _ELB_XLC; }
			set
			{
				if (value != _ELB_XLC)
				{
					_ELB_XLC = value;
					RaisePropertyChanged(() => ELB_XLC);
				}
			}
		}

		public bool ELB_XOEM
		{
			get { return _ELB_XOEM; }
			set
			{
				if (value != _ELB_XOEM)
				{
					_ELB_XOEM = value;
					RaisePropertyChanged(() => ELB_XOEM);
				}
			}
		}
		#endregion

		#region ELEC - ELB_CONF2
		/// <summary>
		/// Kept apart from the ELB_ELYS, ELB_RPH, ELB_XPH, ELB_RPH_XPH and ELB_ORP flags below;
		/// none of them is derived from this string here.
		/// </summary>
		public string elb_conf2
		{
			get { return _elb_conf2; }
			set
			{
				if (value != _elb_conf2)
				{
					_elb_conf2 = value;
					RaisePropertyChanged(() => elb_conf2);
				}
			}
		}

		public bool ELB_ELYS
		{
			get { return _ELB_ELYS; }
			set
			{
				if (value != _ELB_ELYS)
				{
					_ELB_ELYS = value;
					RaisePropertyChanged(() => ELB_ELYS);
				}
			}
		}

		public bool ELB_RPH
		{
			get { return _ELB_RPH; }
			set
			{
				if (value != _ELB_RPH)
				{
					_ELB_RPH = value;
					RaisePropertyChanged(() => ELB_RPH);
				}
			}
		}

		public bool ELB_XPH
		{
			get { return _ELB_XPH; }
			set
			{
				if (value != _ELB_XPH)
				{
					_ELB_XPH = value;
					RaisePropertyChanged(() => ELB_XPH);
				}
			}
		}

		public bool ELB_RPH_XPH
		{
			get { return _ELB_RPH_XPH; }
			set
			{
				if (value != _ELB_RPH_XPH)
				{
					_ELB_RPH_XPH = value;
					RaisePropertyChanged(() => ELB_RPH_XPH);
				}
			}
		}

		public bool ELB_ORP
		{
			get { return _ELB_ORP; }
			set
			{
				if (value != _ELB_ORP)
				{
					_ELB_ORP = value;
					RaisePropertyChanged(() => ELB_ORP);
				}
			}
		}
		#endregion

		#region ELEC - CFG_ELA
		public string cfg_ela
		{
			get { return _cfg_ela; }
			set
			{
				if (value != _cfg_ela)
				{
					_cfg_ela = value;
					RaisePropertyChanged(() => cfg_ela);
				}
			}
		}

		/// <summary>
		/// Set on its own; assigning cfg_ela does not change this flag.
		/// </summary>
		public bool is_XC_ZALLAZO
		{
			get { return _is_XC_ZALLAZO; }
			set
			{
				if (value != _is_XC_ZALLAZO)
				{
					_is_XC_ZALLAZO = value;
					RaisePropertyChanged(() => is_XC_ZALLAZO);
				}
			}
		}
		#endregion

		#region OEM PROD
		public ModesOem CFG_OEM
		{
			get { return _CFG_OEM; }
			set
			{
				if (value != _CFG_OEM)
				{
					_CFG_OEM = value;
					RaisePropertyChanged(() => CFG_OEM);
				}
			}
		}
		#endregion

		#region Temperature
		/// <summary>
		/// No equality guard, so every assignment raises PropertyChanged even when the value is the
		/// same.
		/// </summary>
		public double set_temp_half_degrees
		{
			get { return _set_temp_half_degrees; }
			set
			{
				_set_temp_half_degrees = value;
				RaisePropertyChanged(()=> set_temp_half_degrees);
			}
		}

		/// <summary>
		/// Not derived from set_temp_half_degrees; the two are set independently and no conversion
		/// between them happens here.
		/// </summary>
		public double set_temp_degrees
		{
			get { return _set_temp_degrees; }
			set
			{
				_set_temp_degrees = value;
				RaisePropertyChanged(() => set_temp_degrees);
			}
		}
		#endregion

		#region ELY EL_MODE
		public string ely_on
		{
			get { return _ely_on; }
			set
			{
				if (value != _ely_on)
				{
					_ely_on = value;
					RaisePropertyChanged(() => ely_on);
				}
			}
		}

		/// <summary>
		/// The whole-hour int and the half-hour double for the same setting are stored separately;
		/// setting one leaves ely_on and ely_on_halfhours untouched.
		/// </summary>
		public int ely_on_fullhours
		{
			get { return _ely_on_fullhours; }
			set
			{
				if (value != _ely_on_fullhours)
				{
					_ely_on_fullhours = value;
					RaisePropertyChanged(() => ely_on_fullhours);
				}
			}
		}

		public double ely_on_halfhours
		{
			get { return _ely_on_halfhours; }
			set
			{
				if (value.Equals(this.ely_on_halfhours))
					return;
				_ely_on_halfhours = value;
				RaisePropertyChanged(() => ely_on_halfhours);
			}
		}

		public string ely_off
		{
			get { return _ely_off; }
			set
			{
				if (value != _ely_off)
				{
					_ely_off = value;
					RaisePropertyChanged(() => ely_off);
				}
			}
		}

		/// <summary>
		/// As with ely_on, the text, whole-hour and half-hour forms of this value are each assigned
		/// on their own.
		/// </summary>
		public int ely_off_fullhours
		{
			get { return _ely_off_fullhours; }
			set
			{
				if (value != _ely_off_fullhours)
				{
					_ely_off_fullhours = value;
					RaisePropertyChanged(() => ely_off_fullhours);
				}
			}
		}

		public double ely_off_halfhours
		{
			get { return _ely_off_halfhours; }
			set
			{
				if (value.Equals(this.ely_off_halfhours))
					return;
				_ely_off_halfhours = value;
				RaisePropertyChanged(() => ely_off_halfhours);
			}
		}

		/// <summary>
		/// Raises phox_set_display too, because that property reads this value and would otherwise
		/// show a stale number.
		/// </summary>
		public double phox_set
		{
			get { return _phox_set; }
			set
			{
				if (value.Equals(this.phox_set))
					return;
				_phox_set = value;
				RaisePropertyChanged(() => phox_set);
				RaisePropertyChanged(() => phox_set_display);

			}
		}


		public double v_iprod
		{
			get { return _v_iprod; }
			set
			{
				if (value.Equals(this.v_iprod))
					return;
				_v_iprod = value;
				RaisePropertyChanged(() => v_iprod);

			}
		}
		#endregion

		#region ETAT_M2B + EC-FILT + EC-PROJ + EC-IPFC
		public string etat_m2b
		{
			get { return _etat_m2b; }
			set
			{
				if (value != _etat_m2b)
				{
					_etat_m2b = value;
					RaisePropertyChanged(() => etat_m2b);
				}
			}
		}

		/// <summary>
		/// The property name is upper-case while its field is _ec_filt; the lambda passed to
		/// RaisePropertyChanged must name the property, not the field.
		/// </summary>
		public bool EC_FILT
		{
			get { return _ec_filt; }
			set
			{
				if (value != _ec_filt)
				{
					_ec_filt = value;
					RaisePropertyChanged(() => EC_FILT);
				}
			}
		}

		public bool EC_PROJ
		{
			get { return _ec_proj; }
			set
			{
				if (value != _ec_proj)
				{
					_ec_proj = value;
					RaisePropertyChanged(() => EC_PROJ);
				}
			}
		}


		public bool EC_AUX1
		{
			get { return _ec_aux1; }
			set
			{
				if (value != _ec_aux1)
				{
					_ec_aux1 = value;
					RaisePropertyChanged(() => EC_AUX1);
				}
			}
		}

		public bool EC_AUX2
		{
			get { return _ec_aux2; }
			set
			{
				if (value != _ec_aux2)
				{
					_ec_aux2 = value;
					RaisePropertyChanged(() => EC_AUX2);
				}
			}
		}

		/// <summary>
		/// Held apart from the EC_ flags; assigning this string does not set EC_IPF or any other
		/// flag.
		/// </summary>
		public string etat1_m2b
		{
			get { return _etat1_m2b; }
			set
			{
				if (value != _etat1_m2b)
				{
					_etat1_m2b = value;
					RaisePropertyChanged(() => etat1_m2b);
				}
			}
		}

		public bool EC_IPF
		{
			get { return _ec_ipf; }
			set
			{
				if (value != _ec_ipf)
				{
					_ec_ipf = value;
					RaisePropertyChanged(() => EC_IPF);
				}
			}
		}

		public int el_prog
		{
			get { return _el_prog; }
			set
			{
				if (value != _el_prog)
				{
					_el_prog = value;
					RaisePropertyChanged(() => el_prog);
				}
			}
		}

		#endregion

		#region cnt_lnk
		public string cnt_lnk
		{
			get { return _cnt_lnk; }
			set
			{
				if (value != _cnt_lnk)
				{
					_cnt_lnk = value;
					RaisePropertyChanged(() => cnt_lnk);
				}
			}
		}
		#endregion


		#region PH pH_r
		public double ph_r
		{
			get { return _ph_r; }
			set
			{
				if (value.Equals(this.ph_r))
					return;
				_ph_r = value;
				RaisePropertyChanged(() => ph_r);
				// ph_r_display has no setter or field of its own, so this extra notification is
				// the only thing that refreshes it.
				RaisePropertyChanged(() => ph_r_display);
			}
		}

		/// <summary>
		/// Computed on each read by dividing the raw value by 20, e.g. ph_r 140 gives 7.0.
		/// </summary>
		public double ph_r_display
		{
			get { return ph_r / 20.0; }
		}
		#endregion

		#region PH pH_set
		public double ph_set
		{
			get { return _ph_set; }
			set
			{
				if (value.Equals(this.ph_set))
					return;
				_ph_set = value;
				RaisePropertyChanged(() => ph_set);
				// Also raises ph_set_display, which is computed from this value.
				RaisePropertyChanged(() => ph_set_display);

			}
		}

		/// <summary>
		/// Divides by 10 instead of the 20 used for ph_r, e.g. ph_set 72 gives 7.2.
		/// </summary>
		public double ph_set_display
		{
			get { return ph_set / 10.0; }
		}
		#endregion

		#region ORP ORPR
		public int orp_r
		{
			get { return _orp_r; }
			set
			{
				if (value != _orp_r)
				{
					_orp_r = value;
					RaisePropertyChanged(() => orp_r);
					// Refreshes orp_r_display, which has no stored value of its own.
					RaisePropertyChanged(() => orp_r_display);
				}
			}
		}

		/// <summary>
		/// Integer multiply by 5, e.g. orp_r 130 gives 650; in an unchecked context values above
		/// int.MaxValue / 5 wrap around.
		/// </summary>
		public int orp_r_display
		{
			get { return orp_r * 5; }
		}
		#endregion

		#region ORP ORP_set
		public int orp_set
		{
			get { return _orp_set; }
			set
			{
				if (value != _orp_set)
				{
					_orp_set = value;
					RaisePropertyChanged(() => orp_set);
					RaisePropertyChanged(() => orp_set_display);

				}
			}
		}

		/// <summary>
		/// Multiplies by 10 rather than the 5 used for orp_r, e.g. orp_set 65 gives 650.
		/// </summary>
		public int orp_set_display
		{
			get { return orp_set * 10; }
		}

		//Rx / PHOX
		public double phox_set_display
		{
			// Returns phox_set with no scaling, so the raw and display values are always equal.
			get { return phox_set; }
		}
		#endregion		
	}
}
