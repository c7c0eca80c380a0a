/*
 * Reads a long, fixed list of members from one shared object, reached through the chain
 * MainWifiController.BleController.DeviceBleListVM.Characteristic1, and stores each value as text
 * in the process-wide report dictionary. AddDetailsInRapport does all of this in one synchronous
 * pass that runs straight from top to bottom with no loop. Each member gets its own guarded block:
 * log the attempt, read and convert the value, add it under its key, then log success; any
 * exception is logged and the pass moves on to the next block. A pass therefore leaves behind
 * whichever subset of entries could be read. The dictionary is static and entries are never
 * removed, so what a pass can add depends on what earlier passes already stored.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Microsoft.AppCenter.Crashes;

namespace Library_Wifi_Xamarin.Controllers
{
    /// <summary>
    /// Static holder for one diagnostic report shared by the whole process. The class has no
    /// instance state, so every caller reads and fills the same dictionary.
    /// </summary>
    public static class AppCenterController
    {
        /// <summary>
        /// Keys are "_" followed by the exact Characteristic1 member name, and values are that
        /// member's ToString text. The dictionary is private, and this class only ever calls Add on
        /// it, so entries stay from one fill to the next. Dictionary is not synchronized, so two
        /// fills must not run at the same time.
        /// </summary>
        static Dictionary<string, string> report = new Dictionary<string, string>();

        public static async Task SendInformationToAppCenterAsync(Exception exception)
        {
        }

        /// <summary>
        /// Copies each listed Characteristic1 member into report as text. Every member has its own
        /// try/catch, so an exception in one block is logged and the later blocks are still
        /// attempted. A member that fails leaves no key at all, not an empty value, so a reader of
        /// the report has to treat a missing key as a failed read.
        /// </summary>
        static void AddDetailsInRapport()
        {
            // CLASS_NAME and METHOD_NAME are plain literals passed to every log line below.
            // Renaming the class or the method does not change what the log shows.
            string CLASS_NAME = "AppCenterController";
            string METHOD_NAME = "AddDetailsInRapport";

            // The full chain MainWifiController.BleController.DeviceBleListVM.Characteristic1 is
            // walked again in every block. If any link is null, the access throws
            // NullReferenceException and this block's catch handles it. If a link stays null for
            // the whole run, every block fails the same way and nothing is added.
            try
            {
                // The "trying" line is written before the read. If the process stops inside the
                // getter or the Add, the log still shows which key was in progress.
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _AUX1_3 in the rapport");
                // Dictionary.Add throws ArgumentException when the key is already there. On a
                // second run over the same static report, each Add finds its key present and
                // throws, the value from the first run stays, and the catch logs the message.
                report.Add("_AUX1_3", MainWifiController.BleController.DeviceBleListVM.Characteristic1.AUX1_3.ToString());
                // Reached only when both the read and the Add succeeded, because either one
                // failing throws before this line.
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_AUX1_3 is added in the rapport");
            }
            catch (Exception e2)
            {
                // Only e2.Message goes to the log; the exception type and stack trace are dropped.
                // A null link in the chain and an already-present key are therefore told apart
                // only by the message text.
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_AUX1_3 isn't added in the rapport", e2.Message);
            }

            // Same shape as the block above. A new member should copy this pattern with a key that
            // no other block uses. If a key repeats within one run, the later Add throws, that
            // member is logged as not added, and its value is lost.
            try
            {
                // Each block walks the chain from MainWifiController again instead of keeping a
                // local reference. If any link is swapped for a new object between two blocks,
                // neighbouring keys such as "_AUX1_3" and "_AUX1_4" can be read from different
                // objects.
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _AUX1_4 in the rapport");
                // C# evaluates the value argument before Add is entered. AUX1_4 is therefore read
                // and its ToString runs even when "_AUX1_4" is already present. On such a pass the
                // new text is built and then thrown away when Add throws.
                report.Add("_AUX1_4", MainWifiController.BleController.DeviceBleListVM.Characteristic1.AUX1_4.ToString());
                // If this log call throws after a successful Add, control still lands in the catch
                // below. The log then reports "_AUX1_4 isn't added" while the key is in the
                // report, so the log and the dictionary can disagree.
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_AUX1_4 is added in the rapport");
            }
            catch (Exception e2)
            {
                // The catch body has no guard of its own. If this PrintToConsole call throws, the
                // exception leaves AddDetailsInRapport, and no later block, from "_AUX1_4_REG"
                // onward, runs in this pass.
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_AUX1_4 isn't added in the rapport", e2.Message);
            }

            // "_AUX1_4_REG" starts with the whole of the previous key "_AUX1_4". Each is still its
            // own entry, so after a pass either one can be present while the other is missing.
            try
            {
                // The attempt is logged before the chain is touched. With a null Characteristic1,
                // this "trying" line still appears and is followed by a CATCH line, never by an
                // "is added" line.
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _AUX1_4_REG in the rapport");
                // Worked example of the key rule: the member AUX1_4_REG gives "_" + "AUX1_4_REG" =
                // "_AUX1_4_REG", eleven characters. Dropping the leading underscore from a key
                // gives back the member it was read from.
                report.Add("_AUX1_4_REG", MainWifiController.BleController.DeviceBleListVM.Characteristic1.AUX1_4_REG.ToString());
                // The key also appears as plain text in this block's three log messages. Renaming
                // the key in Add alone leaves the log naming a key the report never holds.
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_AUX1_4_REG is added in the rapport");
            }
            catch (Exception e2)
            {
                // After this catch the block ends and the next try starts, with no retry. A
                // failure reading AUX1_4_REG leaves the key missing until a later pass finds it
                // absent and the read succeeds.
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_AUX1_4_REG isn't added in the rapport", e2.Message);
            }

            // The members are read one at a time, not taken as a snapshot. If Characteristic1
            // changes while this method runs, the report can mix values from before and after the
            // change.
            try
            {
                // The EC_ members start here. Like every block, this one neither reads the report
                // nor checks an earlier block's outcome, so a failing EC_BVOX read has no bearing
                // on whether EC_BVPH is attempted.
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_BVOX in the rapport");
                // If EC_BVOX is a reference type holding null, calling ToString on it throws
                // NullReferenceException. That is the same exception type a null link in the chain
                // gives, so a null member and a null link produce CATCH lines of the same kind.
                report.Add("_EC_BVOX", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_BVOX.ToString());
                // Once this line is reached, "_EC_BVOX" holds the text EC_BVOX gave at the moment
                // of the read. Later changes to the member never reach the report, because any
                // later Add for the same key throws.
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_BVOX is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_BVOX isn't added in the rapport", e2.Message);
            }

            // "_EC_BVPH" and "_EC_BVOX" match in all but their last two characters. Dictionary
            // hashes and compares whole strings, so the two entries never interfere with each
            // other.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_BVPH in the rapport");
                // If EC_BVPH is a floating-point type, its parameterless ToString formats with the
                // current culture. The same value can then be stored as "1.5" on one device and
                // "1,5" on another, and any code that parses these texts has to allow for both.
                report.Add("_EC_BVPH", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_BVPH.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_BVPH is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_BVPH isn't added in the rapport", e2.Message);
            }

            // Nothing checks the value for range or plausibility before it is stored. Whatever
            // EC_CALB returns is turned into text and kept as it is.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_CALB in the rapport");
                // An override of ToString on the member's type also runs inside this try. An
                // exception thrown by that override is caught and logged the same way as a failing
                // getter.
                report.Add("_EC_CALB", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_CALB.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_CALB is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_CALB isn't added in the rapport", e2.Message);
            }

            // The "_EC_CALOX" key and the EC_CALOX member are named only in this block, in this
            // class. Removing the block removes just that entry from new reports and needs no
            // change anywhere else in the class.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_CALOX in the rapport");
                // If EC_CALOX is an enum, ToString gives the name of the matching value. For a
                // number that matches no defined name, it gives the digits instead, so the stored
                // text can be a name on one pass and a number on another.
                report.Add("_EC_CALOX", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_CALOX.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_CALOX is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_CALOX isn't added in the rapport", e2.Message);
            }

            // "_EC_DPH" here and "_ERR_DPH" further down are read from two different members. The
            // report can hold one of them, both, or neither.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_DPH in the rapport");
                // If EC_DPH is a bool, the stored text is "True" or "False", with a capital first
                // letter, as Boolean.ToString returns them.
                report.Add("_EC_DPH", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_DPH.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_DPH is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_DPH isn't added in the rapport", e2.Message);
            }

            // Several keys contain ELYS, among them "_EC_ELYS", "_ELB_ELYS", "_M2B_ELYS" and
            // "_MF_ELYS". Each is read from its own member, and none is derived from another
            // inside this method.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_ELYS in the rapport");
                // The EC_ELYS getter is called once per pass, and its value is never cached
                // between passes. A second pass can only record a different text for this key if
                // the first pass left the key missing.
                report.Add("_EC_ELYS", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_ELYS.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_ELYS is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_ELYS isn't added in the rapport", e2.Message);
            }

            // A CATCH line from this block does not end the pass. Execution carries on with the
            // "_EC_FLOW" block straight after the catch.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_FICA in the rapport");
                // With a null chain, this block writes exactly two log lines: "trying to add
                // _EC_FICA in the rapport", then a CATCH line carrying the NullReferenceException
                // message.
                report.Add("_EC_FICA", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_FICA.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_FICA is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_FICA isn't added in the rapport", e2.Message);
            }

            // This class never removes or replaces an entry. A "_EC_FLOW" value stored on the
            // first successful pass therefore stays for as long as the static dictionary lives.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_FLOW in the rapport");
                // The compiler checks that EC_FLOW exists, but not that the key string matches the
                // member it reads. Keeping the two in step is left to whoever edits the block.
                report.Add("_EC_FLOW", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_FLOW.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_FLOW is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_FLOW isn't added in the rapport", e2.Message);
            }

            // If the EC_GEL getter blocks, the whole pass blocks here. Every block runs in order
            // on the calling thread, and none has a timeout.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_GEL in the rapport");
                // The string that ToString returns is the value that is kept. Strings are
                // immutable, so later changes to EC_GEL produce new strings and cannot alter the
                // stored text.
                report.Add("_EC_GEL", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_GEL.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_GEL is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_GEL isn't added in the rapport", e2.Message);
            }

            // "_EC_IHIGH" and "_EC_ILOW" in the next block are independent entries. Nothing here
            // relates their values to each other.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_IHIGH in the rapport");
                // A failure reading EC_IHIGH costs only this one entry. The catch below absorbs
                // it, and the straight-line flow continues into the "_EC_ILOW" block.
                report.Add("_EC_IHIGH", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_IHIGH.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_IHIGH is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_IHIGH isn't added in the rapport", e2.Message);
            }

            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_ILOW in the rapport");
                // If EC_ILOW is an integer type, its ToString writes plain digits with no group
                // separators, so 1500 is stored as "1500". Only the negative sign comes from the
                // current culture.
                report.Add("_EC_ILOW", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_ILOW.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_ILOW is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_ILOW isn't added in the rapport", e2.Message);
            }

            // The first PrintToConsole call sits inside the try as well. A CATCH line for
            // "_EC_IPS" with no "trying" line before it means that first call threw, and EC_IPS
            // was never read.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_IPS in the rapport");
                report.Add("_EC_IPS", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_IPS.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_IPS is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_IPS isn't added in the rapport", e2.Message);
            }

            // After a first pass on an empty report, the number of entries equals the number of
            // blocks that succeeded. For example, if five blocks fail, the report holds five fewer
            // entries than there are blocks.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_MFPR in the rapport");
                report.Add("_EC_MFPR", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_MFPR.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_MFPR is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_MFPR isn't added in the rapport", e2.Message);
            }

            // "_EC_NCF" and "_EC_PCF" in the next block differ by a single character. If an edit
            // made the two literals equal, the second Add would fail on every pass and that member
            // would never be recorded.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_NCF in the rapport");
                report.Add("_EC_NCF", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_NCF.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_NCF is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_NCF isn't added in the rapport", e2.Message);
            }

            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_PCF in the rapport");
                // If EC_PCF is a decimal, ToString keeps its stored scale, so 1.50m becomes "1.50"
                // rather than "1.5". The decimal separator still follows the current culture.
                report.Add("_EC_PCF", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_PCF.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_PCF is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_PCF isn't added in the rapport", e2.Message);
            }

            // The catch takes the base type Exception. Any exception type ends in the CATCH line
            // and the pass continues, not only NullReferenceException or ArgumentException.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_PHOK in the rapport");
                report.Add("_EC_PHOK", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_PHOK.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_PHOK is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_PHOK isn't added in the rapport", e2.Message);
            }

            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_PHON in the rapport");
                // A stored "_EC_PHON" keeps describing the object read at this point, even if
                // Characteristic1 is later replaced with a new instance.
                report.Add("_EC_PHON", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_PHON.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_PHON is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_PHON isn't added in the rapport", e2.Message);
            }

            // The key keeps every underscore of the member name, so "_EC_PPE_OX" holds four
            // underscores in all. Splitting a key on "_" does not give back a clean prefix and
            // name.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_PPE_OX in the rapport");
                report.Add("_EC_PPE_OX", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_PPE_OX.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_PPE_OX is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_PPE_OX isn't added in the rapport", e2.Message);
            }

            // "_EC_PROD" is a prefix of "_EC_PRODUC" in the next block. An exact-key lookup tells
            // them apart, but matching keys with StartsWith("_EC_PROD") would pick up both.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_PROD in the rapport");
                report.Add("_EC_PROD", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_PROD.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_PROD is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_PROD isn't added in the rapport", e2.Message);
            }

            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_PRODUC in the rapport");
                // Worked trace on success: the member EC_PRODUC gives the key "_EC_PRODUC". The
                // log shows "trying to add _EC_PRODUC in the rapport" and then "_EC_PRODUC is
                // added in the rapport".
                report.Add("_EC_PRODUC", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_PRODUC.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_PRODUC is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_PRODUC isn't added in the rapport", e2.Message);
            }

            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_PWAIT in the rapport");
                // If EC_PWAIT is a TimeSpan, its parameterless ToString uses the invariant
                // constant format, such as "00:05:00" for five minutes, whatever the current
                // culture.
                report.Add("_EC_PWAIT", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_PWAIT.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_PWAIT is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_PWAIT isn't added in the rapport", e2.Message);
            }

            // A key that fails on one pass because a link was null is tried again on the next
            // pass. Once it succeeds, later passes can no longer change it.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_RAZ in the rapport");
                report.Add("_EC_RAZ", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_RAZ.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_RAZ is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_RAZ isn't added in the rapport", e2.Message);
            }

            // "_EC_TEST" here and "_ERR_TEST" further down come from different members. Both can
            // be stored side by side.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_TEST in the rapport");
                report.Add("_EC_TEST", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_TEST.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_TEST is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_TEST isn't added in the rapport", e2.Message);
            }

            // Dictionary.Add either inserts the pair or throws without inserting anything. The
            // block has no finally, so a failure can never leave a half-written entry behind.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_TIRC in the rapport");
                report.Add("_EC_TIRC", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_TIRC.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_TIRC is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_TIRC isn't added in the rapport", e2.Message);
            }

            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_UDT in the rapport");
                // If EC_UDT is a char, ToString gives a one-character string. If it is a byte or
                // another integer type, ToString gives its decimal digits.
                report.Add("_EC_UDT", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_UDT.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_UDT is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_UDT isn't added in the rapport", e2.Message);
            }

            // The stored text is whatever ToString returns, so an empty string can be stored here
            // without any failure. Only a thrown exception keeps the key out.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_VFF in the rapport");
                report.Add("_EC_VFF", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_VFF.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_VFF is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_VFF isn't added in the rapport", e2.Message);
            }

            // Block order only sets the order of the log lines. Dictionary enumeration order is
            // not part of its contract, so the report's layout should not be taken from this
            // sequence.
            try
            {
                // "_EH_PPE_PH" and "_EC_PPE_OX" both contain PPE but are read from different
                // members. Nothing links the two entries.
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EH_PPE_PH in the rapport");
                report.Add("_EH_PPE_PH", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EH_PPE_PH.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EH_PPE_PH is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EH_PPE_PH isn't added in the rapport", e2.Message);
            }

            // "_EH_VMAXP" and "_EH_VMAXX" in the next block differ only in their last letter. A
            // copied block that misses that letter in one of its five spots, the key, the member
            // and the three log texts, would log or store under the wrong name.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EH_VMAXP in the rapport");
                report.Add("_EH_VMAXP", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EH_VMAXP.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EH_VMAXP is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EH_VMAXP isn't added in the rapport", e2.Message);
            }

            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EH_VMAXX in the rapport");
                // The EH_VMAXX getter is called through the full chain, just like its neighbour's.
                // Neither read waits for the other or depends on it.
                report.Add("_EH_VMAXX", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EH_VMAXX.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EH_VMAXX is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EH_VMAXX isn't added in the rapport", e2.Message);
            }

            // The ELB_ blocks start here. "_ELB_CELL" and "_ELB_XLC" share the prefix but are read
            // much later, so a log search for the whole ELB_ group has to look past this run of
            // blocks.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ELB_ELYS in the rapport");
                report.Add("_ELB_ELYS", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ELB_ELYS.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ELB_ELYS is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ELB_ELYS isn't added in the rapport", e2.Message);
            }

            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ELB_ORP in the rapport");
                // If ELB_ORP is a field, reading it runs no code of its own. If it is a property,
                // its getter may run any code, and whatever that code throws is caught by this
                // try.
                report.Add("_ELB_ORP", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ELB_ORP.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ELB_ORP is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ELB_ORP isn't added in the rapport", e2.Message);
            }

            // "_ELB_RPH" is a prefix of "_ELB_RPH_XPH" in the next block. Exact lookups keep them
            // apart.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ELB_RPH in the rapport");
                report.Add("_ELB_RPH", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ELB_RPH.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ELB_RPH is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ELB_RPH isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ELB_RPH_XPH in the rapport");
                // Worked example: the member ELB_RPH_XPH gives "_" + "ELB_RPH_XPH" =
                // "_ELB_RPH_XPH", twelve characters.
                report.Add("_ELB_RPH_XPH", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ELB_RPH_XPH.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ELB_RPH_XPH is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ELB_RPH_XPH isn't added in the rapport", e2.Message);
            }
            // "_ELB_XOEM" here and "_M2B_XOEM" later are filled from two different members. The
            // report can hold different texts under them.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ELB_XOEM in the rapport");
                report.Add("_ELB_XOEM", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ELB_XOEM.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ELB_XOEM is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ELB_XOEM isn't added in the rapport", e2.Message);
            }
            // If ELB_XPH throws while ELB_XOEM does not, the pass yields "_ELB_XOEM" without
            // "_ELB_XPH". Blocks stay independent even within one prefix group.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ELB_XPH in the rapport");
                report.Add("_ELB_XPH", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ELB_XPH.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ELB_XPH is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ELB_XPH isn't added in the rapport", e2.Message);
            }
            // The ERR_ blocks start here. Their values are stored as text like any other; this
            // method neither reads them back nor acts on them.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ERR_CALP in the rapport");
                report.Add("_ERR_CALP", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ERR_CALP.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ERR_CALP is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ERR_CALP isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ERR_CALX in the rapport");
                // If ERR_CALX is a bool that is false, the entry reads "False", which still counts
                // as a successful read. A missing "_ERR_CALX" means the read failed, not that the
                // value was false.
                report.Add("_ERR_CALX", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ERR_CALX.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ERR_CALX is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ERR_CALX isn't added in the rapport", e2.Message);
            }
            // "_ERR_CELL", "_M2B_CELL" and "_ELB_CELL" all end in CELL but are three separate
            // members, read in three separate blocks.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ERR_CELL in the rapport");
                report.Add("_ERR_CELL", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ERR_CELL.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ERR_CELL is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ERR_CELL isn't added in the rapport", e2.Message);
            }
            // The default comparer that Dictionary uses for string keys compares them character by
            // character, with no culture rules. Two keys that look alike in some locale are still
            // separate entries.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ERR_CFG in the rapport");
                report.Add("_ERR_CFG", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ERR_CFG.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ERR_CFG is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ERR_CFG isn't added in the rapport", e2.Message);
            }
            // "_ERR_CMORP" here and "_ERR_MORP" later share their tail. Both are stored, each from
            // its own member.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ERR_CMORP in the rapport");
                report.Add("_ERR_CMORP", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ERR_CMORP.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ERR_CMORP is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ERR_CMORP isn't added in the rapport", e2.Message);
            }
            // The ERR_CMPH read is the only place in this class where that member is touched.
            // Removing or renaming it affects only this block.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ERR_CMPH in the rapport");
                report.Add("_ERR_CMPH", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ERR_CMPH.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ERR_CMPH is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ERR_CMPH isn't added in the rapport", e2.Message);
            }
            // "_ERR_DPH" shares its tail with the earlier "_EC_DPH" but is filled on its own. A
            // report that holds one of the two without the other only shows which read failed.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ERR_DPH in the rapport");
                report.Add("_ERR_DPH", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ERR_DPH.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ERR_DPH is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ERR_DPH isn't added in the rapport", e2.Message);
            }
            // "_ERR_FILT" and the later "_filt_clc" are unrelated keys as far as this method goes,
            // and their casing differs as well.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ERR_FILT in the rapport");
                report.Add("_ERR_FILT", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ERR_FILT.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ERR_FILT is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ERR_FILT isn't added in the rapport", e2.Message);
            }
            // "_ERR_MORP" comes after "_ERR_CMORP" in the log. The order carries no meaning, since
            // neither block reads the other's entry.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ERR_MORP in the rapport");
                report.Add("_ERR_MORP", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ERR_MORP.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ERR_MORP is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ERR_MORP isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ERR_MPH in the rapport");
                // "_ERR_MPH" and the later "_err_mph" differ only by case. The default string
                // comparer of Dictionary is case-sensitive, so both keys are stored side by side
                // and neither Add hits the other.
                report.Add("_ERR_MPH", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ERR_MPH.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ERR_MPH is added in the rapport");
            }
            catch (Exception e2)
            {
                // A CATCH here while the later "_err_mph" block succeeds is possible. The two
                // blocks read different members and fail or succeed on their own.
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ERR_MPH isn't added in the rapport", e2.Message);
            }
            // "_ERR_PHOX" and the later "_phox_ema", "_phox_r" and "_phox_set" are separate
            // members. None of them is derived from another here.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ERR_PHOX in the rapport");
                report.Add("_ERR_PHOX", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ERR_PHOX.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ERR_PHOX is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ERR_PHOX isn't added in the rapport", e2.Message);
            }
            // If the process stops partway through a pass, the report keeps every entry added so
            // far. Each Add takes effect at once; nothing is held back until the end of the
            // method.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ERR_TEST in the rapport");
                report.Add("_ERR_TEST", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ERR_TEST.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ERR_TEST is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ERR_TEST isn't added in the rapport", e2.Message);
            }



            // Grouping with blank lines has no effect on behavior. Each block below stands alone
            // in the same way as those above.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _is_XC_ZALLAZO in the rapport");
                // The key keeps the lower-case "is" of the member name: is_XC_ZALLAZO gives
                // "_is_XC_ZALLAZO". If the member is a bool, the text is "True" or "False".
                report.Add("_is_XC_ZALLAZO", MainWifiController.BleController.DeviceBleListVM.Characteristic1.is_XC_ZALLAZO.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_is_XC_ZALLAZO is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_is_XC_ZALLAZO isn't added in the rapport", e2.Message);
            }

            // "_M2B_ASX1" and "_M2B_ASX2" in the next block differ only in the digit. A copied
            // block has to update that digit in the key, the member access and all three log
            // texts, five places in all.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _M2B_ASX1 in the rapport");
                report.Add("_M2B_ASX1", MainWifiController.BleController.DeviceBleListVM.Characteristic1.M2B_ASX1.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_M2B_ASX1 is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_M2B_ASX1 isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _M2B_ASX2 in the rapport");
                report.Add("_M2B_ASX2", MainWifiController.BleController.DeviceBleListVM.Characteristic1.M2B_ASX2.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_M2B_ASX2 is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_M2B_ASX2 isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _M2B_CELH in the rapport");
                // "_M2B_CELH" and "_M2B_CELL" in the next block differ in one letter. Both are
                // kept as separate entries.
                report.Add("_M2B_CELH", MainWifiController.BleController.DeviceBleListVM.Characteristic1.M2B_CELH.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_M2B_CELH is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_M2B_CELH isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _M2B_CELL in the rapport");
                report.Add("_M2B_CELL", MainWifiController.BleController.DeviceBleListVM.Characteristic1.M2B_CELL.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_M2B_CELL is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_M2B_CELL isn't added in the rapport", e2.Message);
            }
            // M2B_ELYS is read through the same chain as EC_ELYS and ELB_ELYS, and each of the
            // three reads walks that chain fresh.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _M2B_ELYS in the rapport");
                report.Add("_M2B_ELYS", MainWifiController.BleController.DeviceBleListVM.Characteristic1.M2B_ELYS.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_M2B_ELYS is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_M2B_ELYS isn't added in the rapport", e2.Message);
            }
            // If a link of the chain turns null partway through a pass, the blocks before that
            // point succeed and the later ones fail. The report then holds the keys that come
            // first in this method.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _M2B_LSC in the rapport");
                report.Add("_M2B_LSC", MainWifiController.BleController.DeviceBleListVM.Characteristic1.M2B_LSC.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_M2B_LSC is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_M2B_LSC isn't added in the rapport", e2.Message);
            }
            // "_M2B_OEM" and "_M2B_XOEM" differ by a single letter. Exact keys keep them apart.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _M2B_OEM in the rapport");
                report.Add("_M2B_OEM", MainWifiController.BleController.DeviceBleListVM.Characteristic1.M2B_OEM.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_M2B_OEM is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_M2B_OEM isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _M2B_ORP in the rapport");
                // A failure reading M2B_ORP leaves "_ELB_ORP" and "_M2B_ORP" out of step: the
                // first may be present while this one is missing.
                report.Add("_M2B_ORP", MainWifiController.BleController.DeviceBleListVM.Characteristic1.M2B_ORP.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_M2B_ORP is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_M2B_ORP isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _M2B_RPH in the rapport");
                // M2B_RPH is converted with its own type's ToString. The method applies no common
                // format, so entries from different members can look quite different.
                report.Add("_M2B_RPH", MainWifiController.BleController.DeviceBleListVM.Characteristic1.M2B_RPH.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_M2B_RPH is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_M2B_RPH isn't added in the rapport", e2.Message);
            }
            // The trailing digits in "_M2B_VFM0" and "_M2B_VFM1" are part of the member names, not
            // indexes computed here.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _M2B_VFM0 in the rapport");
                report.Add("_M2B_VFM0", MainWifiController.BleController.DeviceBleListVM.Characteristic1.M2B_VFM0.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_M2B_VFM0 is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_M2B_VFM0 isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _M2B_VFM1 in the rapport");
                report.Add("_M2B_VFM1", MainWifiController.BleController.DeviceBleListVM.Characteristic1.M2B_VFM1.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_M2B_VFM1 is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_M2B_VFM1 isn't added in the rapport", e2.Message);
            }
            // The trailing digits of "_M2B_XLC0" and "_M2B_XLC1" also come from the member names.
            // The later "_ELB_XLC" has none, and all three keys are separate.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _M2B_XLC0 in the rapport");
                report.Add("_M2B_XLC0", MainWifiController.BleController.DeviceBleListVM.Characteristic1.M2B_XLC0.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_M2B_XLC0 is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_M2B_XLC0 isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _M2B_XLC1 in the rapport");
                report.Add("_M2B_XLC1", MainWifiController.BleController.DeviceBleListVM.Characteristic1.M2B_XLC1.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_M2B_XLC1 is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_M2B_XLC1 isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _M2B_XOEM in the rapport");
                // If M2B_XOEM is a reference type whose class does not override ToString,
                // Object.ToString returns the type's full name, and that name is what gets stored.
                report.Add("_M2B_XOEM", MainWifiController.BleController.DeviceBleListVM.Characteristic1.M2B_XOEM.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_M2B_XOEM is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_M2B_XOEM isn't added in the rapport", e2.Message);
            }
            // The four MF_ELYS_is_ keys are read from four members, one after another. Nothing
            // here checks that their values agree with each other or with the later "_MF_ELYS".
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _MF_ELYS_is_AUTO in the rapport");
                report.Add("_MF_ELYS_is_AUTO", MainWifiController.BleController.DeviceBleListVM.Characteristic1.MF_ELYS_is_AUTO.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_MF_ELYS_is_AUTO is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_MF_ELYS_is_AUTO isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _MF_ELYS_is_OFF_or_REG in the rapport");
                // Worked example: the member MF_ELYS_is_OFF_or_REG gives "_MF_ELYS_is_OFF_or_REG",
                // twenty-two characters, with the lower-case "or" kept as it stands.
                report.Add("_MF_ELYS_is_OFF_or_REG", MainWifiController.BleController.DeviceBleListVM.Characteristic1.MF_ELYS_is_OFF_or_REG.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_MF_ELYS_is_OFF_or_REG is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_MF_ELYS_is_OFF_or_REG isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _MF_ELYS_is_PROG in the rapport");
                // "_MF_ELYS_is_PROG" is stored even if "_MF_ELYS_is_AUTO" failed. No block checks
                // another block's entry.
                report.Add("_MF_ELYS_is_PROG", MainWifiController.BleController.DeviceBleListVM.Characteristic1.MF_ELYS_is_PROG.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_MF_ELYS_is_PROG is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_MF_ELYS_is_PROG isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _MF_ELYS_is_REG in the rapport");
                // "_MF_ELYS_is_REG" is a full key of its own and is not part of
                // "_MF_ELYS_is_OFF_or_REG", even though one string contains the other.
                report.Add("_MF_ELYS_is_REG", MainWifiController.BleController.DeviceBleListVM.Characteristic1.MF_ELYS_is_REG.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_MF_ELYS_is_REG is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_MF_ELYS_is_REG isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _NO_LINK in the rapport");
                // NO_LINK is read through the same chain as every other member. If the chain
                // itself is broken, this entry is missing; it does not end up holding some default
                // value.
                report.Add("_NO_LINK", MainWifiController.BleController.DeviceBleListVM.Characteristic1.NO_LINK.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_NO_LINK is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_NO_LINK isn't added in the rapport", e2.Message);
            }
            // The p2 members show up under several keys: "_p2_isvisible", "_p2_off_isvisible", and
            // later "_p2_off", "_p2_on", "_p2_off_halfhours" and "_p2_on_halfhours". Each one is
            // read from its own member.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _p2_isvisible in the rapport");
                report.Add("_p2_isvisible", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p2_isvisible.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_p2_isvisible is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_p2_isvisible isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _p2_off_isvisible in the rapport");
                // The isvisible members are read here and never again in this pass. Their entries
                // reflect this moment only, like every other entry.
                report.Add("_p2_off_isvisible", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p2_off_isvisible.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_p2_off_isvisible is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_p2_off_isvisible isn't added in the rapport", e2.Message);
            }
            // The p3 keys follow the same split as the p2 keys, with separate members for
            // "_p3_isvisible", "_p3_off_isvisible" and the later p3 on and off entries.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _p3_isvisible in the rapport");
                report.Add("_p3_isvisible", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p3_isvisible.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_p3_isvisible is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_p3_isvisible isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _p3_off_isvisible in the rapport");
                report.Add("_p3_off_isvisible", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p3_off_isvisible.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_p3_off_isvisible is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_p3_off_isvisible isn't added in the rapport", e2.Message);
            }
            // The W_ blocks start here. "_W_IPHI" and "_W_IPLO" in the next block are independent
            // entries, and nothing compares them.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _W_IPHI in the rapport");
                report.Add("_W_IPHI", MainWifiController.BleController.DeviceBleListVM.Characteristic1.W_IPHI.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_W_IPHI is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_W_IPHI isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _W_IPLO in the rapport");
                report.Add("_W_IPLO", MainWifiController.BleController.DeviceBleListVM.Characteristic1.W_IPLO.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_W_IPLO is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_W_IPLO isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _W_MFF in the rapport");
                // If W_MFF is a floating-point type, the text follows the current culture's
                // decimal separator. Two devices can store different strings for the same value.
                report.Add("_W_MFF", MainWifiController.BleController.DeviceBleListVM.Characteristic1.W_MFF.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_W_MFF is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_W_MFF isn't added in the rapport", e2.Message);
            }
            // "_W_PHBV", "_W_PHHI", "_W_PHLO" and "_W_PHVM" share the prefix "_W_PH" but are four
            // separate keys. A StartsWith match on "_W_PH" would catch all four.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _W_PHBV in the rapport");
                report.Add("_W_PHBV", MainWifiController.BleController.DeviceBleListVM.Characteristic1.W_PHBV.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_W_PHBV is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_W_PHBV isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _W_PHHI in the rapport");
                report.Add("_W_PHHI", MainWifiController.BleController.DeviceBleListVM.Characteristic1.W_PHHI.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_W_PHHI is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_W_PHHI isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _W_PHLO in the rapport");
                report.Add("_W_PHLO", MainWifiController.BleController.DeviceBleListVM.Characteristic1.W_PHLO.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_W_PHLO is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_W_PHLO isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _W_PHVM in the rapport");
                report.Add("_W_PHVM", MainWifiController.BleController.DeviceBleListVM.Characteristic1.W_PHVM.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_W_PHVM is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_W_PHVM isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _W_TMAX in the rapport");
                // This is the last W_ block. Once its catch finishes, control falls straight into
                // the next try without checking anything.
                report.Add("_W_TMAX", MainWifiController.BleController.DeviceBleListVM.Characteristic1.W_TMAX.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_W_TMAX is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_W_TMAX isn't added in the rapport", e2.Message);
            }
            // Members ending in _halfhours are stored as their raw ToString text, and no
            // conversion is done here. The matching _fullhours members further down are recorded
            // under their own keys.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _aux1_clc_halfhours in the rapport");
                // "_aux1_clc_halfhours" here and "_aux1_clc" near the end come from two members.
                // The report can hold the halfhours text without the plain one, or the reverse.
                report.Add("_aux1_clc_halfhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.aux1_clc_halfhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_aux1_clc_halfhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_aux1_clc_halfhours isn't added in the rapport", e2.Message);
            }
            // ax1_off appears under three keys: "_ax1_off_halfhours" here, plus
            // "_ax1_off_fullhours" and "_ax1_off" later. Each comes from its own member, and any
            // subset of the three can be present.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ax1_off_halfhours in the rapport");
                report.Add("_ax1_off_halfhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ax1_off_halfhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ax1_off_halfhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ax1_off_halfhours isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ax1_on_halfhours in the rapport");
                // The on and off members are stored under separate keys. If the on read succeeds
                // and the off read fails, only "_ax1_on_halfhours" appears.
                report.Add("_ax1_on_halfhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ax1_on_halfhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ax1_on_halfhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ax1_on_halfhours isn't added in the rapport", e2.Message);
            }
            // The ax2 members follow the same three-key layout as ax1, each read through its own
            // getter and added under its own name.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ax2_off_halfhours in the rapport");
                report.Add("_ax2_off_halfhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ax2_off_halfhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ax2_off_halfhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ax2_off_halfhours isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ax2_on_halfhours in the rapport");
                report.Add("_ax2_on_halfhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ax2_on_halfhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ax2_on_halfhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ax2_on_halfhours isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _cnt_p_min in the rapport");
                // If cnt_p_min is an integer type, its text is plain digits. A negative value
                // keeps the minus sign of the current culture.
                report.Add("_cnt_p_min", MainWifiController.BleController.DeviceBleListVM.Characteristic1.cnt_p_min.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_cnt_p_min is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_cnt_p_min isn't added in the rapport", e2.Message);
            }
            // "_cnt_prod", "_n_prod" and "_EC_PROD" are three separate keys from three members.
            // None of them is computed from the others.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _cnt_prod in the rapport");
                report.Add("_cnt_prod", MainWifiController.BleController.DeviceBleListVM.Characteristic1.cnt_prod.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_cnt_prod is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_cnt_prod isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _color_nr in the rapport");
                // If color_nr is an enum, the stored text is the name of its value, or its digits
                // when the value has no defined name.
                report.Add("_color_nr", MainWifiController.BleController.DeviceBleListVM.Characteristic1.color_nr.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_color_nr is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_color_nr isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _default_time_index in the rapport");
                // default_time_index is stored as raw text. The method does not look it up in any
                // list or turn it into a time.
                report.Add("_default_time_index", MainWifiController.BleController.DeviceBleListVM.Characteristic1.default_time_index.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_default_time_index is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_default_time_index isn't added in the rapport", e2.Message);
            }
            // "_el_poolv", "_el_sel" and the later "_el_choc" share the "_el_" prefix only by
            // name. Each block stands alone.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _el_poolv in the rapport");
                report.Add("_el_poolv", MainWifiController.BleController.DeviceBleListVM.Characteristic1.el_poolv.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_el_poolv is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_el_poolv isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _el_sel in the rapport");
                report.Add("_el_sel", MainWifiController.BleController.DeviceBleListVM.Characteristic1.el_sel.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_el_sel is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_el_sel isn't added in the rapport", e2.Message);
            }
            // ely appears under five keys: "_ely_off_halfhours" and "_ely_on_halfhours" here, the
            // two "_fullhours" keys, and "_ely_off", "_ely_on" and "_ely_auto_off" near the end.
            // Each one is a separate read.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ely_off_halfhours in the rapport");
                report.Add("_ely_off_halfhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ely_off_halfhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ely_off_halfhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ely_off_halfhours isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ely_on_halfhours in the rapport");
                report.Add("_ely_on_halfhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ely_on_halfhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ely_on_halfhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ely_on_halfhours isn't added in the rapport", e2.Message);
            }
            // "_erreur" here and "_errors" further down are separate members read under separate
            // keys. Nothing here compares or merges them.
            try
            {
                // If erreur is a collection, or a class that does not override ToString,
                // Object.ToString returns the type's full name. The entry then names the type
                // instead of listing what it holds.
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _erreur in the rapport");
                report.Add("_erreur", MainWifiController.BleController.DeviceBleListVM.Characteristic1.erreur.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_erreur is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_erreur isn't added in the rapport", e2.Message);
            }
            // "_etat" is a whole key. The later "_etat_elb", "_etat_m2b" and similar keys do not
            // collide with it, because Dictionary matches full strings only.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _etat in the rapport");
                // If etat is an enum marked with the Flags attribute, ToString lists the names of
                // the flags that are set, separated by ", ". One entry can then hold several
                // names.
                report.Add("_etat", MainWifiController.BleController.DeviceBleListVM.Characteristic1.etat.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_etat is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_etat isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _filt_clc in the rapport");
                report.Add("_filt_clc", MainWifiController.BleController.DeviceBleListVM.Characteristic1.filt_clc.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_filt_clc is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_filt_clc isn't added in the rapport", e2.Message);
            }
            // "_level", "_level_display" and "_poollevel" are three keys from three members. An
            // exact lookup for "_level" returns only the first.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _level in the rapport");
                report.Add("_level", MainWifiController.BleController.DeviceBleListVM.Characteristic1.level.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_level is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_level isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _n_prod in the rapport");
                // n_prod is read once here. Its text is not checked against "_cnt_prod" or any
                // other entry.
                report.Add("_n_prod", MainWifiController.BleController.DeviceBleListVM.Characteristic1.n_prod.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_n_prod is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_n_prod isn't added in the rapport", e2.Message);
            }
            // The p1 halfhours keys, off then on, are two entries. The later "_p1_off", "_p1_on"
            // and "_p1_auto_off" are read from other members.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _p1_off_halfhours in the rapport");
                report.Add("_p1_off_halfhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p1_off_halfhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_p1_off_halfhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_p1_off_halfhours isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _p1_on_halfhours in the rapport");
                report.Add("_p1_on_halfhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p1_on_halfhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_p1_on_halfhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_p1_on_halfhours isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _p2_off_halfhours in the rapport");
                // Block order here goes off then on for each of p1, p2 and p3. That order only
                // fixes the log sequence; it does not tie the entries together.
                report.Add("_p2_off_halfhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p2_off_halfhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_p2_off_halfhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_p2_off_halfhours isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _p2_on_halfhours in the rapport");
                report.Add("_p2_on_halfhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p2_on_halfhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_p2_on_halfhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_p2_on_halfhours isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _p3_off_halfhours in the rapport");
                report.Add("_p3_off_halfhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p3_off_halfhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_p3_off_halfhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_p3_off_halfhours isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _p3_on_halfhours in the rapport");
                report.Add("_p3_on_halfhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p3_on_halfhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_p3_on_halfhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_p3_on_halfhours isn't added in the rapport", e2.Message);
            }
            // "_ph_r", "_ph_set", "_ph_c" and "_ph_c2" are separate members. None of them is
            // derived from another in this method.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ph_r in the rapport");
                report.Add("_ph_r", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ph_r.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ph_r is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ph_r isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ph_set in the rapport");
                report.Add("_ph_set", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ph_set.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ph_set is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ph_set isn't added in the rapport", e2.Message);
            }
            // "_phox_ema", "_phox_r" and "_phox_set" are read in three blocks in a row. If the
            // object changes between the reads, the three entries can come from different moments.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _phox_ema in the rapport");
                report.Add("_phox_ema", MainWifiController.BleController.DeviceBleListVM.Characteristic1.phox_ema.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_phox_ema is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_phox_ema isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _phox_r in the rapport");
                report.Add("_phox_r", MainWifiController.BleController.DeviceBleListVM.Characteristic1.phox_r.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_phox_r is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_phox_r isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _phox_set in the rapport");
                report.Add("_phox_set", MainWifiController.BleController.DeviceBleListVM.Characteristic1.phox_set.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_phox_set is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_phox_set isn't added in the rapport", e2.Message);
            }
            // "_power_clc" and the later "_x_power" are separate keys. Neither is computed from
            // the other here.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _power_clc in the rapport");
                report.Add("_power_clc", MainWifiController.BleController.DeviceBleListVM.Characteristic1.power_clc.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_power_clc is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_power_clc isn't added in the rapport", e2.Message);
            }
            // The prj halfhours keys are three of the ten prj keys in the report, together with
            // "_prj_auto", "_prj_auto_off", "_prj_auto_on", "_prj_off", "_prj_on" and the two
            // fullhours keys. Each one is read on its own.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _prj_auto_halfhours in the rapport");
                report.Add("_prj_auto_halfhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.prj_auto_halfhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_prj_auto_halfhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_prj_auto_halfhours isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _prj_off_halfhours in the rapport");
                report.Add("_prj_off_halfhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.prj_off_halfhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_prj_off_halfhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_prj_off_halfhours isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _prj_on_halfhours in the rapport");
                report.Add("_prj_on_halfhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.prj_on_halfhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_prj_on_halfhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_prj_on_halfhours isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _prod_24h in the rapport");
                // prod_24h is stored under "_prod_24h", digits included, exactly as named. The key
                // rule does not change the member name in any way.
                report.Add("_prod_24h", MainWifiController.BleController.DeviceBleListVM.Characteristic1.prod_24h.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_prod_24h is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_prod_24h isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _prod_clc in the rapport");
                report.Add("_prod_clc", MainWifiController.BleController.DeviceBleListVM.Characteristic1.prod_clc.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_prod_clc is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_prod_clc isn't added in the rapport", e2.Message);
            }
            // "_set_temp_degrees" and "_set_temp_half_degrees" in the next block are read from two
            // members. Nothing here combines them into one number.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _set_temp_degrees in the rapport");
                report.Add("_set_temp_degrees", MainWifiController.BleController.DeviceBleListVM.Characteristic1.set_temp_degrees.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_set_temp_degrees is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_set_temp_degrees isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _set_temp_half_degrees in the rapport");
                report.Add("_set_temp_half_degrees", MainWifiController.BleController.DeviceBleListVM.Characteristic1.set_temp_half_degrees.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_set_temp_half_degrees is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_set_temp_half_degrees isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _v_iprod in the rapport");
                // v_iprod keeps its lower-case name in the key "_v_iprod". A lookup written as
                // "_V_IPROD" would miss it.
                report.Add("_v_iprod", MainWifiController.BleController.DeviceBleListVM.Characteristic1.v_iprod.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_v_iprod is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_v_iprod isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _water_temp in the rapport");
                // "_water_temp" is the first of four water_temp keys. The other three come from
                // their own members near the end of the method.
                report.Add("_water_temp", MainWifiController.BleController.DeviceBleListVM.Characteristic1.water_temp.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_water_temp is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_water_temp isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _x_power in the rapport");
                // If x_power is a floating-point type, a value such as 0.1 may print with many
                // digits, since parameterless ToString gives the shortest text that reads back to
                // the same value.
                report.Add("_x_power", MainWifiController.BleController.DeviceBleListVM.Characteristic1.x_power.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_x_power is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_x_power isn't added in the rapport", e2.Message);
            }
            // The _fullhours keys are stored independently of the _halfhours keys above. Nothing
            // here checks that the two sets agree.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ax1_off_fullhours in the rapport");
                report.Add("_ax1_off_fullhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ax1_off_fullhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ax1_off_fullhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ax1_off_fullhours isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ax1_on_fullhours in the rapport");
                // Each fullhours key can sit next to its halfhours and plain counterparts with
                // different texts. The report keeps whatever each getter returned.
                report.Add("_ax1_on_fullhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ax1_on_fullhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ax1_on_fullhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ax1_on_fullhours isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ax2_off_fullhours in the rapport");
                // ax2_off_fullhours is read after the halfhours members of the same name. If the
                // values change in between, the halfhours and fullhours entries reflect different
                // moments.
                report.Add("_ax2_off_fullhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ax2_off_fullhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ax2_off_fullhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ax2_off_fullhours isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ax2_on_fullhours in the rapport");
                report.Add("_ax2_on_fullhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ax2_on_fullhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ax2_on_fullhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ax2_on_fullhours isn't added in the rapport", e2.Message);
            }
            // ELB_CELL sits outside the other ELB_ blocks. Its position changes only when it is
            // logged, not how it is stored.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ELB_CELL in the rapport");
                report.Add("_ELB_CELL", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ELB_CELL.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ELB_CELL is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ELB_CELL isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ely_off_fullhours in the rapport");
                // "_ely_off_fullhours" and "_ely_on_fullhours" in the next block finish the ely
                // fullhours pair. A failure in one leaves the other as it is.
                report.Add("_ely_off_fullhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ely_off_fullhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ely_off_fullhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ely_off_fullhours isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ely_on_fullhours in the rapport");
                report.Add("_ely_on_fullhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ely_on_fullhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ely_on_fullhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ely_on_fullhours isn't added in the rapport", e2.Message);
            }



            // The _index members are read as members in their own right. They sit under different
            // keys from MF_ELYS, MF_ORP and MF_RPH below, so each one is read through its own
            // getter.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _MF_ELYS_5_index in the rapport");
                report.Add("_MF_ELYS_5_index", MainWifiController.BleController.DeviceBleListVM.Characteristic1.MF_ELYS_5_index.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_MF_ELYS_5_index is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_MF_ELYS_5_index isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _MF_ELYS_6_index in the rapport");
                report.Add("_MF_ELYS_6_index", MainWifiController.BleController.DeviceBleListVM.Characteristic1.MF_ELYS_6_index.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_MF_ELYS_6_index is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_MF_ELYS_6_index isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _MF_ELYS_index in the rapport");
                // The three MF_ELYS index keys are filled in the order 5, 6, then plain. The plain
                // member is read last, but it is still a full read of its own.
                report.Add("_MF_ELYS_index", MainWifiController.BleController.DeviceBleListVM.Characteristic1.MF_ELYS_index.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_MF_ELYS_index is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_MF_ELYS_index isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _MF_ORP_index in the rapport");
                // "_MF_ORP_index" and the later "_MF_ORP" come from two members. The report does
                // not check that one is consistent with the other.
                report.Add("_MF_ORP_index", MainWifiController.BleController.DeviceBleListVM.Characteristic1.MF_ORP_index.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_MF_ORP_index is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_MF_ORP_index isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _MF_RPH_index in the rapport");
                // MF_RPH is spread over three keys: "_MF_RPH_index" here, plus "_MF_RPH" and
                // "_MF_RPH_display" later. Each comes from its own getter.
                report.Add("_MF_RPH_index", MainWifiController.BleController.DeviceBleListVM.Characteristic1.MF_RPH_index.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_MF_RPH_index is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_MF_RPH_index isn't added in the rapport", e2.Message);
            }
            // "_orp_r" and "_orp_set" in the next block are independent. Nothing here compares the
            // two values.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _orp_r in the rapport");
                report.Add("_orp_r", MainWifiController.BleController.DeviceBleListVM.Characteristic1.orp_r.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_orp_r is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_orp_r isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _orp_set in the rapport");
                report.Add("_orp_set", MainWifiController.BleController.DeviceBleListVM.Characteristic1.orp_set.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_orp_set is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_orp_set isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _prj_off_fullhours in the rapport");
                // "_prj_off_fullhours" and "_prj_on_fullhours" in the next block complete the
                // fullhours set that the earlier ax and ely blocks began.
                report.Add("_prj_off_fullhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.prj_off_fullhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_prj_off_fullhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_prj_off_fullhours isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _prj_on_fullhours in the rapport");
                report.Add("_prj_on_fullhours", MainWifiController.BleController.DeviceBleListVM.Characteristic1.prj_on_fullhours.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_prj_on_fullhours is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_prj_on_fullhours isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _MF_ELYS in the rapport");
                // "_MF_ELYS" is a prefix of "_MF_ELYS_5", "_MF_ELYS_6", "_MF_ELYS_index" and the
                // "_MF_ELYS_is_" keys. Exact lookups return only this entry; StartsWith would
                // catch all of them.
                report.Add("_MF_ELYS", MainWifiController.BleController.DeviceBleListVM.Characteristic1.MF_ELYS.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_MF_ELYS is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_MF_ELYS isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _MF_ELYS_5 in the rapport");
                report.Add("_MF_ELYS_5", MainWifiController.BleController.DeviceBleListVM.Characteristic1.MF_ELYS_5.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_MF_ELYS_5 is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_MF_ELYS_5 isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _MF_ELYS_6 in the rapport");
                report.Add("_MF_ELYS_6", MainWifiController.BleController.DeviceBleListVM.Characteristic1.MF_ELYS_6.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_MF_ELYS_6 is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_MF_ELYS_6 isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _CFG_OEM in the rapport");
                // "_CFG_OEM" and the later "_cfg_ela" differ in case and in name. Both are stored.
                report.Add("_CFG_OEM", MainWifiController.BleController.DeviceBleListVM.Characteristic1.CFG_OEM.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_CFG_OEM is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_CFG_OEM isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _MF_ORP in the rapport");
                report.Add("_MF_ORP", MainWifiController.BleController.DeviceBleListVM.Characteristic1.MF_ORP.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_MF_ORP is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_MF_ORP isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _MF_RPH in the rapport");
                report.Add("_MF_RPH", MainWifiController.BleController.DeviceBleListVM.Characteristic1.MF_RPH.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_MF_RPH is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_MF_RPH isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ELB_XLC in the rapport");
                // The upper-case ELB_ members are read in three separate stretches of this method:
                // the main ELB_ group, "_ELB_CELL", and "_ELB_XLC" here. The position changes only
                // the log order.
                report.Add("_ELB_XLC", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ELB_XLC.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ELB_XLC is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ELB_XLC isn't added in the rapport", e2.Message);
            }
            // "_EC_POLAR" and the later "_EC_POLAR_label" are two different members. A failure
            // reading one does not affect the other.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_POLAR in the rapport");
                report.Add("_EC_POLAR", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_POLAR.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_POLAR is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_POLAR isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _poollevel in the rapport");
                // poollevel is one word in the member name, so the key is "_poollevel", with no
                // underscore inside it.
                report.Add("_poollevel", MainWifiController.BleController.DeviceBleListVM.Characteristic1.poollevel.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_poollevel is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_poollevel isn't added in the rapport", e2.Message);
            }





            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _alarms in the rapport");
                // If alarms is a collection or array, ToString returns its type name, such as
                // "System.Int32[]" for an int array, and not its items. This method does no
                // element-by-element formatting.
                report.Add("_alarms", MainWifiController.BleController.DeviceBleListVM.Characteristic1.alarms.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_alarms is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_alarms isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _aux1_auto_off in the rapport");
                // "_aux1_auto_off" and "_aux1_clc" in the next block are stored from two members.
                // Neither read depends on the other.
                report.Add("_aux1_auto_off", MainWifiController.BleController.DeviceBleListVM.Characteristic1.aux1_auto_off.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_aux1_auto_off is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_aux1_auto_off isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _aux1_clc in the rapport");
                report.Add("_aux1_clc", MainWifiController.BleController.DeviceBleListVM.Characteristic1.aux1_clc.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_aux1_clc is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_aux1_clc isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ax1_off in the rapport");
                // The plain "_ax1_off" and "_ax1_on" keys come last among the ax1 entries. Their
                // values are stored as they are and never compared with the halfhours or fullhours
                // texts.
                report.Add("_ax1_off", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ax1_off.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ax1_off is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ax1_off isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ax1_on in the rapport");
                report.Add("_ax1_on", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ax1_on.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ax1_on is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ax1_on isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ax2_off in the rapport");
                // ax2_off and ax2_on are read in the same way as their ax1 counterparts, each
                // through the full chain.
                report.Add("_ax2_off", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ax2_off.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ax2_off is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ax2_off isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ax2_on in the rapport");
                report.Add("_ax2_on", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ax2_on.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ax2_on is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ax2_on isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _cfg_ela in the rapport");
                // "_cfg_ela" is all lower case after the underscore. A lookup has to match that
                // exact spelling to find it.
                report.Add("_cfg_ela", MainWifiController.BleController.DeviceBleListVM.Characteristic1.cfg_ela.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_cfg_ela is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_cfg_ela isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _cnt_lnk in the rapport");
                // If cnt_lnk is an integer type, its text is plain digits. A value of 0 is stored
                // as "0", which is still a successful entry.
                report.Add("_cnt_lnk", MainWifiController.BleController.DeviceBleListVM.Characteristic1.cnt_lnk.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_cnt_lnk is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_cnt_lnk isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _EC_POLAR_label in the rapport");
                // If EC_POLAR_label is a string, ToString returns that same string, so the stored
                // text is the member's own text. A null string throws and leaves the key missing.
                report.Add("_EC_POLAR_label", MainWifiController.BleController.DeviceBleListVM.Characteristic1.EC_POLAR_label.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_EC_POLAR_label is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_EC_POLAR_label isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _el_choc in the rapport");
                report.Add("_el_choc", MainWifiController.BleController.DeviceBleListVM.Characteristic1.el_choc.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_el_choc is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_el_choc isn't added in the rapport", e2.Message);
            }
            // "_elb_conf1" and "_elb_conf2" are lower-case keys and do not clash with the
            // upper-case "_ELB_" keys, because the comparison is case-sensitive.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _elb_conf1 in the rapport");
                report.Add("_elb_conf1", MainWifiController.BleController.DeviceBleListVM.Characteristic1.elb_conf1.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_elb_conf1 is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_elb_conf1 isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _elb_conf2 in the rapport");
                report.Add("_elb_conf2", MainWifiController.BleController.DeviceBleListVM.Characteristic1.elb_conf2.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_elb_conf2 is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_elb_conf2 isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _elec_actual_time in the rapport");
                // If elec_actual_time is a DateTime, its parameterless ToString uses the current
                // culture's date and time patterns. The stored text can then differ in layout
                // between devices.
                report.Add("_elec_actual_time", MainWifiController.BleController.DeviceBleListVM.Characteristic1.elec_actual_time.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_elec_actual_time is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_elec_actual_time isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ely_auto_off in the rapport");
                // "_ely_auto_off", "_ely_off" and "_ely_on" are three more ely keys on top of the
                // halfhours and fullhours pairs. Any of them can be missing on its own.
                report.Add("_ely_auto_off", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ely_auto_off.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ely_auto_off is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ely_auto_off isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ely_off in the rapport");
                report.Add("_ely_off", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ely_off.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ely_off is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ely_off isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ely_on in the rapport");
                report.Add("_ely_on", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ely_on.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ely_on is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ely_on isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _err_elb in the rapport");
                // "_err_elb", "_err_elc", "_err_mox" and "_err_mph" are lower-case keys from their
                // own members, separate from the upper-case "_ERR_" group.
                report.Add("_err_elb", MainWifiController.BleController.DeviceBleListVM.Characteristic1.err_elb.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_err_elb is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_err_elb isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _err_elc in the rapport");
                report.Add("_err_elc", MainWifiController.BleController.DeviceBleListVM.Characteristic1.err_elc.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_err_elc is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_err_elc isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _err_mox in the rapport");
                report.Add("_err_mox", MainWifiController.BleController.DeviceBleListVM.Characteristic1.err_mox.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_err_mox is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_err_mox isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _err_mph in the rapport");
                // Lower-case counterpart of the earlier "_ERR_MPH". Because keys are
                // case-sensitive, this Add succeeds even when that one did.
                report.Add("_err_mph", MainWifiController.BleController.DeviceBleListVM.Characteristic1.err_mph.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_err_mph is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_err_mph isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _errors in the rapport");
                // If errors is a List or an array, the stored text is its type name, not its
                // items. "_errors" and "_erreur" are filled separately in any case.
                report.Add("_errors", MainWifiController.BleController.DeviceBleListVM.Characteristic1.errors.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_errors is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_errors isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _etat1_elb in the rapport");
                // The numbered etat keys, "_etat1_elb", "_etat2_elb", "_etat1_m2b", "_etat2_m2b"
                // and "_etat3_m2b", each come from their own member. The digit is part of the
                // name, not something computed here.
                report.Add("_etat1_elb", MainWifiController.BleController.DeviceBleListVM.Characteristic1.etat1_elb.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_etat1_elb is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_etat1_elb isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _etat1_m2b in the rapport");
                report.Add("_etat1_m2b", MainWifiController.BleController.DeviceBleListVM.Characteristic1.etat1_m2b.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_etat1_m2b is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_etat1_m2b isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _etat2_elb in the rapport");
                report.Add("_etat2_elb", MainWifiController.BleController.DeviceBleListVM.Characteristic1.etat2_elb.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_etat2_elb is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_etat2_elb isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _etat2_m2b in the rapport");
                report.Add("_etat2_m2b", MainWifiController.BleController.DeviceBleListVM.Characteristic1.etat2_m2b.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_etat2_m2b is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_etat2_m2b isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _etat3_m2b in the rapport");
                report.Add("_etat3_m2b", MainWifiController.BleController.DeviceBleListVM.Characteristic1.etat3_m2b.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_etat3_m2b is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_etat3_m2b isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _etat_elb in the rapport");
                // "_etat_elb", "_etat_elc", "_etat_m2b", "_etat_mox" and "_etat_mph" all start
                // with "_etat_". They do not clash with "_etat" or with each other.
                report.Add("_etat_elb", MainWifiController.BleController.DeviceBleListVM.Characteristic1.etat_elb.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_etat_elb is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_etat_elb isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _etat_elc in the rapport");
                report.Add("_etat_elc", MainWifiController.BleController.DeviceBleListVM.Characteristic1.etat_elc.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_etat_elc is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_etat_elc isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _etat_m2b in the rapport");
                report.Add("_etat_m2b", MainWifiController.BleController.DeviceBleListVM.Characteristic1.etat_m2b.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_etat_m2b is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_etat_m2b isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _etat_mox in the rapport");
                report.Add("_etat_mox", MainWifiController.BleController.DeviceBleListVM.Characteristic1.etat_mox.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_etat_mox is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_etat_mox isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _etat_mph in the rapport");
                report.Add("_etat_mph", MainWifiController.BleController.DeviceBleListVM.Characteristic1.etat_mph.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_etat_mph is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_etat_mph isn't added in the rapport", e2.Message);
            }
            // The keys keep the member names' mixed casing as written, for example "_IsActivePh".
            // Any later lookup in the report has to use the same casing.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _IsActiveElectrolyse in the rapport");
                report.Add("_IsActiveElectrolyse", MainWifiController.BleController.DeviceBleListVM.Characteristic1.IsActiveElectrolyse.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_IsActiveElectrolyse is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_IsActiveElectrolyse isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _IsActiveORP in the rapport");
                // If IsActiveORP is a bool, the entry reads "True" or "False". A missing
                // "_IsActiveORP" means the read threw, not that the value was false.
                report.Add("_IsActiveORP", MainWifiController.BleController.DeviceBleListVM.Characteristic1.IsActiveORP.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_IsActiveORP is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_IsActiveORP isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _IsActivePh in the rapport");
                report.Add("_IsActivePh", MainWifiController.BleController.DeviceBleListVM.Characteristic1.IsActivePh.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_IsActivePh is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_IsActivePh isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _level_display in the rapport");
                // "_level_display" is read through its own getter and is not computed from
                // "_level". The two entries can differ.
                report.Add("_level_display", MainWifiController.BleController.DeviceBleListVM.Characteristic1.level_display.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_level_display is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_level_display isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _m2b_conf1 in the rapport");
                // The four m2b_conf keys, 1 to 4, are read one after another. A failure in one
                // leaves the others as they are.
                report.Add("_m2b_conf1", MainWifiController.BleController.DeviceBleListVM.Characteristic1.m2b_conf1.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_m2b_conf1 is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_m2b_conf1 isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _m2b_conf2 in the rapport");
                report.Add("_m2b_conf2", MainWifiController.BleController.DeviceBleListVM.Characteristic1.m2b_conf2.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_m2b_conf2 is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_m2b_conf2 isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _m2b_conf3 in the rapport");
                report.Add("_m2b_conf3", MainWifiController.BleController.DeviceBleListVM.Characteristic1.m2b_conf3.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_m2b_conf3 is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_m2b_conf3 isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _m2b_conf4 in the rapport");
                report.Add("_m2b_conf4", MainWifiController.BleController.DeviceBleListVM.Characteristic1.m2b_conf4.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_m2b_conf4 is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_m2b_conf4 isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _MF_RPH_display in the rapport");
                // "_MF_RPH_display" is the third MF_RPH key, next to "_MF_RPH" and
                // "_MF_RPH_index". All three are read separately.
                report.Add("_MF_RPH_display", MainWifiController.BleController.DeviceBleListVM.Characteristic1.MF_RPH_display.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_MF_RPH_display is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_MF_RPH_display isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _mode_fct1 in the rapport");
                // "_mode_fct1" and "_mode_fct2" are separate entries. If they are enums, each is
                // stored as its value's name.
                report.Add("_mode_fct1", MainWifiController.BleController.DeviceBleListVM.Characteristic1.mode_fct1.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_mode_fct1 is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_mode_fct1 isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _mode_fct2 in the rapport");
                report.Add("_mode_fct2", MainWifiController.BleController.DeviceBleListVM.Characteristic1.mode_fct2.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_mode_fct2 is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_mode_fct2 isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _mode_orp in the rapport");
                // "_mode_orp" and "_mode_ph" in the next block are read from two members. Nothing
                // checks them against the IsActive entries.
                report.Add("_mode_orp", MainWifiController.BleController.DeviceBleListVM.Characteristic1.mode_orp.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_mode_orp is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_mode_orp isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _mode_ph in the rapport");
                report.Add("_mode_ph", MainWifiController.BleController.DeviceBleListVM.Characteristic1.mode_ph.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_mode_ph is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_mode_ph isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _p1_auto_off in the rapport");
                // p1 appears under five keys: "_p1_auto_off", "_p1_off", "_p1_on" and the two
                // halfhours keys read earlier. Each comes from a separate getter.
                report.Add("_p1_auto_off", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p1_auto_off.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_p1_auto_off is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_p1_auto_off isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _p1_off in the rapport");
                report.Add("_p1_off", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p1_off.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_p1_off is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_p1_off isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _p1_on in the rapport");
                report.Add("_p1_on", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p1_on.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_p1_on is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_p1_on isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _p2_off in the rapport");
                // The plain p2 and p3 on and off keys follow the same pattern as p1. The order of
                // these blocks only sets the log order.
                report.Add("_p2_off", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p2_off.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_p2_off is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_p2_off isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _p2_on in the rapport");
                report.Add("_p2_on", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p2_on.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_p2_on is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_p2_on isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _p3_off in the rapport");
                report.Add("_p3_off", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p3_off.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_p3_off is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_p3_off isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _p3_on in the rapport");
                report.Add("_p3_on", MainWifiController.BleController.DeviceBleListVM.Characteristic1.p3_on.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_p3_on is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_p3_on isn't added in the rapport", e2.Message);
            }
            // "_ph_c2" comes before "_ph_c". The two keys are distinct strings, so their order
            // here does not matter.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ph_c2 in the rapport");
                report.Add("_ph_c2", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ph_c2.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ph_c2 is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ph_c2 isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _ph_c in the rapport");
                // "_ph_c" is read after "_ph_c2". Each block still reads the member fresh,
                // whatever happened in the other one.
                report.Add("_ph_c", MainWifiController.BleController.DeviceBleListVM.Characteristic1.ph_c.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_ph_c is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_ph_c isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _prj_auto in the rapport");
                // "_prj_auto" is a prefix of "_prj_auto_off", "_prj_auto_on" and
                // "_prj_auto_halfhours". An exact lookup returns only this entry.
                report.Add("_prj_auto", MainWifiController.BleController.DeviceBleListVM.Characteristic1.prj_auto.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_prj_auto is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_prj_auto isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _prj_auto_off in the rapport");
                report.Add("_prj_auto_off", MainWifiController.BleController.DeviceBleListVM.Characteristic1.prj_auto_off.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_prj_auto_off is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_prj_auto_off isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _prj_auto_on in the rapport");
                report.Add("_prj_auto_on", MainWifiController.BleController.DeviceBleListVM.Characteristic1.prj_auto_on.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_prj_auto_on is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_prj_auto_on isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _prj_off in the rapport");
                // "_prj_off" and "_prj_on" in the next block are the plain prj keys. The halfhours
                // and fullhours versions were stored earlier from other members.
                report.Add("_prj_off", MainWifiController.BleController.DeviceBleListVM.Characteristic1.prj_off.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_prj_off is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_prj_off isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _prj_on in the rapport");
                report.Add("_prj_on", MainWifiController.BleController.DeviceBleListVM.Characteristic1.prj_on.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_prj_on is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_prj_on isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _vit_prgf in the rapport");
                // vit_prgf is stored under "_vit_prgf" like any other member. The method applies
                // no conversion to it.
                report.Add("_vit_prgf", MainWifiController.BleController.DeviceBleListVM.Characteristic1.vit_prgf.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_vit_prgf is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_vit_prgf isn't added in the rapport", e2.Message);
            }
            // The temperature members, including "_water_temp" above, are each read through their
            // own getter, and no conversion happens here. If the source changes between reads,
            // these entries can disagree with one another.
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _water_temp_celcius in the rapport");
                // If water_temp_celcius is a floating-point type, its text follows the current
                // culture's decimal separator. The spelling "celcius" is taken from the member
                // name as it stands.
                report.Add("_water_temp_celcius", MainWifiController.BleController.DeviceBleListVM.Characteristic1.water_temp_celcius.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_water_temp_celcius is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_water_temp_celcius isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _water_temp_celcius_fahrenheit in the rapport");
                // "_water_temp_celcius_fahrenheit" is a whole key in its own right. Even though
                // its text contains both "_water_temp_celcius" and "fahrenheit", it clashes with
                // neither of those keys.
                report.Add("_water_temp_celcius_fahrenheit", MainWifiController.BleController.DeviceBleListVM.Characteristic1.water_temp_celcius_fahrenheit.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_water_temp_celcius_fahrenheit is added in the rapport");
            }
            catch (Exception e2)
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_water_temp_celcius_fahrenheit isn't added in the rapport", e2.Message);
            }
            try
            {
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "trying to add _water_temp_fahrenheit in the rapport");
                report.Add("_water_temp_fahrenheit", MainWifiController.BleController.DeviceBleListVM.Characteristic1.water_temp_fahrenheit.ToString());
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "INFOS", "_water_temp_fahrenheit is added in the rapport");
            }
            catch (Exception e2)
            {
                // This is the last block. After its catch, the method returns normally however
                // many blocks failed, and it gives the caller no count or flag of failures; only
                // the log and the missing keys show them.
                DebugController.PrintToConsole(CLASS_NAME, METHOD_NAME, "CATCH", "_water_temp_fahrenheit isn't added in the rapport", e2.Message);
            }
        }
    }
}
