/*
 * Exposes the state shown by a controller settings screen as bindable properties: three
 * electrolysis mode flags, a pH regulation mode with its index and display text, two auxiliary
 * function modes with indexes, and program time slots p1, p2, p3 and prj. Each time slot has a
 * string form, a whole-hour part and a half-hour part, and p2 and p3 have visibility flags. Every
 * setter follows one shape: it stores the value in its backing field and raises a change
 * notification only when the value actually differs. The one computed property,
 * display_ph_setpoint, has no setter, so the MF_RPH and MF_RPH_index setters raise its
 * notification for it.
 */
using System;

using Library_Wifi_Xamarin.Controllers;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.Exceptions;


using Xamarin.Forms;
using XLabs.Ioc;

namespace Library_Wifi_Xamarin.ViewModels.BLE
{
	public partial class CharacteristicDetailViewModel : BaseViewModel
	{
		/// <summary>
		/// The three ELYS flags are stored separately. Setting one does not touch the other two, so
		/// bindings can see more than one of them true at the same time.
		/// </summary>
		public bool MF_ELYS_is_OFF_or_REG
		{
			get { return _MF_ELYS_is_OFF_or_REG; }
			set
			{
				// Comparing before assigning means that re-assigning an unchanged value, for
				// example on every refresh, raises no event and does not make bound views redraw.
				if (value != _MF_ELYS_is_OFF_or_REG)
				{
					_MF_ELYS_is_OFF_or_REG = value;
					// The property is named with a lambda rather than a string, so the notified
					// name stays tied to the property when it is renamed.
					RaisePropertyChanged(() => MF_ELYS_is_OFF_or_REG);
				}
			}
		}

		public bool MF_ELYS_is_PROG
		{
			get { return _MF_ELYS_is_PROG; }
			set
			{
				if (value != _MF_ELYS_is_PROG)
				{
					_MF_ELYS_is_PROG = value;
					RaisePropertyChanged(() => MF_ELYS_is_PROG);
				}
			}
		}

		public bool MF_ELYS_is_AUTO
		{
			get { return _MF_ELYS_is_AUTO; }
			set
			{
				if (value != _MF_ELYS_is_AUTO)
				{
					_MF_ELYS_is_AUTO = value;
					RaisePropertyChanged(() => MF_ELYS_is_AUTO);
				}
			}
		}


		/// <summary>
		/// Changing the regulation mode also announces display_ph_setpoint, because that getter
		/// reads MF_RPH and has no setter to raise its own event.
		/// </summary>
		public ModespH MF_RPH
		{
			get { return _MF_RPH; }
			set
			{
				if (value != _MF_RPH)
				{
					_MF_RPH = value;
					RaisePropertyChanged(() => MF_RPH);
					RaisePropertyChanged(() => display_ph_setpoint);
				}
			}
		}

		public string MF_RPH_display
		{
			get { return _MF_RPH_display; }
			set
			{
				if (value != _MF_RPH_display)
				{
					_MF_RPH_display = value;
					RaisePropertyChanged(() => MF_RPH_display);
				}
			}
		}

		/// <summary>
		/// This index is stored apart from MF_RPH, and setting it does not change MF_RPH. It still
		/// raises display_ph_setpoint, so views bound to that property re-read it.
		/// </summary>
		public int MF_RPH_index
		{
			get { return _MF_RPH_index; }
			set
			{
				if (value != _MF_RPH_index)
				{
					_MF_RPH_index = value;
					RaisePropertyChanged(() => MF_RPH_index);
					RaisePropertyChanged(() => display_ph_setpoint);
				}
			}
		}

		/// <summary>
		/// True only for pH_minus or pH_plus. For example, with MF_RPH at any other ModespH value,
		/// bindings receive false.
		/// </summary>
		public bool display_ph_setpoint
		{
			get { return (MF_RPH == ModespH.pH_minus || MF_RPH == ModespH.pH_plus); }
		}


		/// <summary>
		/// A plain text value. No other property here derives it or reads it.
		/// </summary>
		public string mode_fct2
		{
			get { return _mode_fct2; }
			set
			{
				if (value != _mode_fct2)
				{
					_mode_fct2 = value;
					RaisePropertyChanged(() => mode_fct2);
				}
			}
		}

		public ModesFct MF_AUX1
		{
			get { return _mf_aux1; }
			set
			{
				if (value != _mf_aux1)
				{
					_mf_aux1 = value;
					RaisePropertyChanged(() => MF_AUX1);
				}
			}
		}

		/// <summary>
		/// Like MF_RPH_index, this index and MF_AUX1 are independent fields. Assigning one never
		/// updates the other, so the caller has to set both to keep them in step. The same holds
		/// for MF_AUX2 and MF_AUX2_index.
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
		/// The PROG and AUTO flags for AUX1 are also independent, and neither setter clears the
		/// other.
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

		public ModesFct MF_AUX2
		{
			get { return _mf_aux2; }
			set
			{
				if (value != _mf_aux2)
				{
					_mf_aux2 = value;
					RaisePropertyChanged(() => MF_AUX2);
				}
			}
		}

		public int MF_AUX2_index
		{
			get { return _mf_aux2_index; }
			set
			{
				if (value != _mf_aux2_index)
				{
					_mf_aux2_index = value;
					RaisePropertyChanged(() => MF_AUX2_index);
				}
			}
		}

		public string vit_prgf
		{
			get { return _vit_prgf; }
			set
			{
				if (value != _vit_prgf)
				{
					_vit_prgf = value;
					RaisePropertyChanged(() => vit_prgf);
				}
			}
		}


		public string el_choc
		{
			get { return _el_choc; }
			set
			{
				if (value != _el_choc)
				{
					_el_choc = value;
					RaisePropertyChanged(() => el_choc);
				}
			}
		}

		public string p1_on
		{
			get { return _p1_on; }
			set
			{
				if (value != _p1_on)
				{
					_p1_on = value;
					RaisePropertyChanged(() => p1_on);
				}
			}
		}

		/// <summary>
		/// The whole-hour part of the p1 start time, kept alongside the string p1_on and the
		/// half-hour value. None of these setters recomputes the others, so whoever assigns them
		/// must keep all three consistent.
		/// </summary>
		public int p1_on_fullhours
		{
			get { return _p1_on_fullfhours; }
			set
			{
				if (value != _p1_on_fullfhours)
				{
					_p1_on_fullfhours = value;
					RaisePropertyChanged(() => p1_on_fullhours);
				}
			}
		}

		/// <summary>
		/// Display text for the whole-hour value. It is stored rather than formatted from
		/// p1_on_fullhours, so it changes only when it is assigned.
		/// </summary>
		public string p1_on_fullhours_display
		{
			get { return _p1_on_fullfhours_display; }
			set
			{
				if (value != _p1_on_fullfhours_display)
				{
					_p1_on_fullfhours_display = value;
					RaisePropertyChanged(() => p1_on_fullhours_display);
				}
			}
		}

		/// <summary>
		/// Unlike the other setters, this one compares with double.Equals against the getter
		/// instead of using != on the field. For ordinary numbers the result is the same: going
		/// from 0.5 to 0.5 raises nothing, and from 0.5 to 1.0 raises once. Equals treats NaN as
		/// equal to NaN, however, so assigning NaN twice notifies only once. The p1_off, p2, p3 and
		/// prj half-hour setters behave the same way.
		/// </summary>
		public double p1_on_halfhours
		{
			get { return _p1_on_halfhours; }
			set
			{
				if (!value.Equals(p1_on_halfhours))
				{
					_p1_on_halfhours = value;
					RaisePropertyChanged(() => p1_on_halfhours);
				}
			}
		}

		/// <summary>
		/// String comparison here is by value, so assigning a new string with the same text raises
		/// nothing. A null value and an empty string still count as different.
		/// </summary>
		public string p1_auto_off
		{
			get { return _p1_auto_off; }
			set
			{
				if (value != _p1_auto_off)
				{
					_p1_auto_off = value;
					RaisePropertyChanged(() => p1_auto_off);
				}
			}
		}




		public string ely_auto_off
		{
			get { return _ely_auto_off; }
			set
			{
				if (value != _ely_auto_off)
				{
					_ely_auto_off = value;
					RaisePropertyChanged(() => ely_auto_off);
				}
			}
		}


		public string p1_off
		{
			get { return _p1_off; }
			set
			{
				if (value != _p1_off)
				{
					_p1_off = value;
					RaisePropertyChanged(() => p1_off);
				}
			}
		}

		/// <summary>
		/// The off time of slot p1 mirrors the on time, with a string, a whole-hour part and a
		/// half-hour part that are set independently of each other.
		/// </summary>
		public int p1_off_fullhours
		{
			get { return _p1_off_fullfhours; }
			set
			{
				if (value != _p1_off_fullfhours)
				{
					_p1_off_fullfhours = value;
					RaisePropertyChanged(() => p1_off_fullhours);
				}
			}
		}

		public double p1_off_halfhours
		{
			get { return _p1_off_halfhours; }
			set
			{
				if (!value.Equals(p1_off_halfhours))
				{
					_p1_off_halfhours = value;
					RaisePropertyChanged(() => p1_off_halfhours);
				}
			}
		}


		/// <summary>
		/// Slot p2 repeats the p1 pattern: on and off strings, each with whole-hour and half-hour
		/// parts.
		/// </summary>
		public string p2_on
		{
			get { return _p2_on; }
			set
			{
				if (value != _p2_on)
				{
					_p2_on = value;
					RaisePropertyChanged(() => p2_on);
				}
			}
		}

		public int p2_on_fullhours
		{
			get { return _p2_on_fullfhours; }
			set
			{
				if (value != _p2_on_fullfhours)
				{
					_p2_on_fullfhours = value;
					RaisePropertyChanged(() => p2_on_fullhours);
				}
			}
		}

		public double p2_on_halfhours
		{
			get { return _p2_on_halfhours; }
			set
			{
				if (!value.Equals(p2_on_halfhours))
				{
					_p2_on_halfhours = value;
					RaisePropertyChanged(() => p2_on_halfhours);
				}
			}
		}

		public string p2_off
		{
			get { return _p2_off; }
			set
			{
				if (value != _p2_off)
				{
					_p2_off = value;
					RaisePropertyChanged(() => p2_off);
				}
			}
		}

		public int p2_off_fullhours
		{
			get { return _p2_off_fullfhours; }
			set
			{
				if (value != _p2_off_fullfhours)
				{
					_p2_off_fullfhours = value;
					RaisePropertyChanged(() => p2_off_fullhours);
				}
			}
		}

		public double p2_off_halfhours
		{
			get { return _p2_off_halfhours; }
			set
			{
				if (!value.Equals(p2_off_halfhours))
				{
					_p2_off_halfhours = value;
					RaisePropertyChanged(() => p2_off_halfhours);
				}
			}
		}

		/// <summary>
		/// Visibility flags for slots p2 and p3, with a separate flag for each off time. They are
		/// plain stored values, and changing a slot's times does not change its flags.
		/// </summary>
		public bool p2_off_isvisible
		{
			get { return _p2_off_isvisible; }
			set
			{
				if (value != _p2_off_isvisible)
				{
					_p2_off_isvisible = value;
					RaisePropertyChanged(() => p2_off_isvisible);
				}
			}
		}

		public bool p2_isvisible
		{
			get { return _p2_isvisible; }
			set
			{
				if (value != _p2_isvisible)
				{
					_p2_isvisible = value;
					RaisePropertyChanged(() => p2_isvisible);
				}
			}
		}

		public bool p3_isvisible
		{
			get { return _p3_isvisible; }
			set
			{
				if (value != _p3_isvisible)
				{
					_p3_isvisible = value;
					RaisePropertyChanged(() => p3_isvisible);
				}
			}
		}

		public bool p3_off_isvisible
		{
			get { return _p3_off_isvisible; }
			set
			{
				if (value != _p3_off_isvisible)
				{
					_p3_off_isvisible = value;
					RaisePropertyChanged(() => p3_off_isvisible);
				}
			}
		}



		/// <summary>
		/// Slot p3 follows the same on and off layout as p1 and p2.
		/// </summary>
		public string p3_on
		{
			get { return _p3_on; }
			set
			{
				if (value != _p3_on)
				{
					_p3_on = value;
					RaisePropertyChanged(() => p3_on);
				}
			}
		}

		public int p3_on_fullhours
		{
			get { return _p3_on_fullfhours; }
			set
			{
				if (value != _p3_on_fullfhours)
				{
					_p3_on_fullfhours = value;
					RaisePropertyChanged(() => p3_on_fullhours);
				}
			}
		}

		public double p3_on_halfhours
		{
			get { return _p3_on_halfhours; }
			set
			{
				if (!value.Equals(p3_on_halfhours))
				{
					_p3_on_halfhours = value;
					RaisePropertyChanged(() => p3_on_halfhours);
				}
			}
		}

		public string p3_off
		{
			get { return _p3_off; }
			set
			{
				if (value != _p3_off)
				{
					_p3_off = value;
					RaisePropertyChanged(() => p3_off);
				}
			}
		}

		public int p3_off_fullhours
		{
			get { return _p3_off_fullfhours; }
			set
			{
				if (value != _p3_off_fullfhours)
				{
					_p3_off_fullfhours = value;
					RaisePropertyChanged(() => p3_off_fullhours);
				}
			}
		}

		public double p3_off_halfhours
		{
			get { return _p3_off_halfhours; }
			set
			{
				if (!value.Equals(p3_off_halfhours))
				{
					_p3_off_halfhours = value;
					RaisePropertyChanged(() => p3_off_halfhours);
				}
			}
		}

		/// <summary>
		/// The prj slot has only an on time, split into the same string, whole-hour and half-hour
		/// parts as the other slots.
		/// </summary>
		public string prj_on
		{
			get { return _prj_on; }
			set
			{
				if (value != _prj_on)
				{
					_prj_on = value;
					RaisePropertyChanged(() => prj_on);
				}
			}
		}

		public int prj_on_fullhours
		{
			get { return _prj_on_fullhours; }
			set
			{
				if (value != _prj_on_fullhours)
				{
					_prj_on_fullhours = value;
					RaisePropertyChanged(() => prj_on_fullhours);
				}
			}
		}

		public double prj_on_halfhours
		{
			get { return _prj_on_halfhours; }
			set
			{
				if (!value.Equals(prj_on_halfhours))
				{
					_prj_on_halfhours = value;
					RaisePropertyChanged(() => prj_on_halfhours);
				}
			}
		}
	}
}
