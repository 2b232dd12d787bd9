/*
 * Decides whether a licence file holds two integer lines, and joins the log lines of enabled
 * entries into one text; each job runs as a switch-driven state loop. A local state number picks
 * the next step method. Each step receives every local by ref and either sets state to the next
 * step or sets control to stop the loop. The loop runs while control is negative, and the value
 * the last step leaves in control is the outcome: Validate returns true only when control ends at
 * 17. Validate reads only the licence path field, and BuildLog reads only its argument.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using App.Models;

namespace App.Licensing
{
    static class LicenseValidator
    {
        private static string storedValue;

        private static readonly string expectedValue;

        /// <summary>
        /// This is the path that the exists check and both line reads open. Each read calls
        /// File.ReadLines again, so the file is opened anew at every step and could change between
        /// reads.
        /// </summary>
        private static readonly string licenseFilePath;

        /// <summary>
        /// Moves on once the current group is used up. (cond ? 1 : 0) * -7 + 25 gives 18 (select
        /// that group) while groups remain and 25 (finish) when they do not. For example, with 3
        /// groups, groupIndex goes from 2 to 3, the test fails and the state becomes 25.
        /// </summary>
        static void AdvanceGroup(ref int state, ref int control, ref int resumeState, Exception error, ref StringBuilder builder, ref object lockObject, ref InteractionHandlers[][] groups, ref int groupIndex, ref InteractionHandlers[] currentGroup, ref InteractionHandlers[] items, ref int itemIndex, ref InteractionHandlers item, ref bool itemEnabled, ref Exception caught)
        {
            groupIndex++;
            int nextState = (groupIndex < groups.Length ? 1 : 0) * -7 + 25;
            state = nextState;
        }

        /// <summary>
        /// Entry step of Validate: from state 0 it only moves on to the file check at state 1.
        /// </summary>
        static void BeginValidation(ref int state, ref int control, ref int resumeState, Exception error, ref bool fileExists, ref string firstLine, ref bool hasFirstLine, ref int firstValue, ref bool firstParsed, ref object lockObject, ref string secondLine, ref bool hasSecondLine, ref int secondValue, ref bool secondParsed, ref Exception caught)
        {
            state = 1;
        }

        /// <summary>
        /// Branches on whether the file exists. (!exists ? 1 : 0) * 11 + 2 gives 2 (read the first
        /// line) when the file is there and 13 (reject) when it is missing.
        /// </summary>
        static void CheckLicenseFile(ref int state, ref int control, ref int resumeState, Exception error, ref bool fileExists, ref string firstLine, ref bool hasFirstLine, ref int firstValue, ref bool firstParsed, ref object lockObject, ref string secondLine, ref bool hasSecondLine, ref int secondValue, ref bool secondParsed, ref Exception caught)
        {
            fileExists = File.Exists(licenseFilePath);
            int nextState = ((!fileExists) ? 1 : 0) * 11 + 2;
            state = nextState;
        }

        /// <summary>
        /// Any non-negative control stops the loop. Because 20 is not 17, a missing file makes
        /// Validate return false.
        /// </summary>
        static void RejectMissingFile(ref int state, ref int control, ref int resumeState, Exception error, ref bool fileExists, ref string firstLine, ref bool hasFirstLine, ref int firstValue, ref bool firstParsed, ref object lockObject, ref string secondLine, ref bool hasSecondLine, ref int secondValue, ref bool secondParsed, ref Exception caught)
        {
            control = 20;
            resumeState = 15;
        }

        /// <summary>
        /// Reached when the first line is not an integer. It stops the loop with control 20, so
        /// Validate returns false.
        /// </summary>
        static void RejectFirstLine(ref int state, ref int control, ref int resumeState, Exception error, ref bool fileExists, ref string firstLine, ref bool hasFirstLine, ref int firstValue, ref bool firstParsed, ref object lockObject, ref string secondLine, ref bool hasSecondLine, ref int secondValue, ref bool secondParsed, ref Exception caught)
        {
            control = 20;
            resumeState = 15;
        }

        /// <summary>
        /// Entry step of BuildLog: it moves from 16 to the group check at 17, since both counters
        /// already start at zero.
        /// </summary>
        static void StartLogBuild(ref int state, ref int control, ref int resumeState, Exception error, ref StringBuilder builder, ref object lockObject, ref InteractionHandlers[][] groups, ref int groupIndex, ref InteractionHandlers[] currentGroup, ref InteractionHandlers[] items, ref int itemIndex, ref InteractionHandlers item, ref bool itemEnabled, ref Exception caught)
        {
            state = 17;
        }

        /// <summary>
        /// Takes only the first line through lazy ReadLines, and FirstOrDefault gives null for an
        /// empty file. (!has ? 1 : 0) * 4 + 3 gives 3 (parse) when a line exists and 7 when it does
        /// not. A file holding just a newline yields an empty first line, which then fails the
        /// parse.
        /// </summary>
        static void ReadFirstLine(ref int state, ref int control, ref int resumeState, Exception error, ref bool fileExists, ref string firstLine, ref bool hasFirstLine, ref int firstValue, ref bool firstParsed, ref object lockObject, ref string secondLine, ref bool hasSecondLine, ref int secondValue, ref bool secondParsed, ref Exception caught)
        {
            firstLine = File.ReadLines(licenseFilePath).FirstOrDefault();
            hasFirstLine = firstLine != null;
            int nextState = ((!hasFirstLine) ? 1 : 0) * 4 + 3;
            state = nextState;
        }

        /// <summary>
        /// Loads the group at groupIndex into items and resets itemIndex to 0 before the item check
        /// at 22. Without that reset, a later group would start where the previous one stopped. A
        /// null inner group throws when items.Length is read next.
        /// </summary>
        static void SelectGroup(ref int state, ref int control, ref int resumeState, Exception error, ref StringBuilder builder, ref object lockObject, ref InteractionHandlers[][] groups, ref int groupIndex, ref InteractionHandlers[] currentGroup, ref InteractionHandlers[] items, ref int itemIndex, ref InteractionHandlers item, ref bool itemEnabled, ref Exception caught)
        {
            currentGroup = groups[groupIndex];
            items = currentGroup;
            itemIndex = 0;
            state = 22;
        }

        /// <summary>
        /// Shared rejection for a second line that is missing (state 12) or not an integer (state
        /// 10). Control 20 makes Validate return false.
        /// </summary>
        static void RejectSecondLine(ref int state, ref int control, ref int resumeState, Exception error, ref bool fileExists, ref string firstLine, ref bool hasFirstLine, ref int firstValue, ref bool firstParsed, ref object lockObject, ref string secondLine, ref bool hasSecondLine, ref int secondValue, ref bool secondParsed, ref Exception caught)
        {
            control = 20;
            resumeState = 15;
        }

        /// <summary>
        /// Skips the first line and takes the second, which is null if the file has only one line.
        /// (!has ? 1 : 0) * 4 + 8 gives 8 (parse) or 12 (reject). Lines after the second are never
        /// read, so a third line does not change the result.
        /// </summary>
        static void ReadSecondLine(ref int state, ref int control, ref int resumeState, Exception error, ref bool fileExists, ref string firstLine, ref bool hasFirstLine, ref int firstValue, ref bool firstParsed, ref object lockObject, ref string secondLine, ref bool hasSecondLine, ref int secondValue, ref bool secondParsed, ref Exception caught)
        {
            secondLine = File.ReadLines(licenseFilePath).Skip(1).FirstOrDefault();
            hasSecondLine = secondLine != null;
            int nextState = ((!hasSecondLine) ? 1 : 0) * 4 + 8;
            state = nextState;
        }

        /// <summary>
        /// Reached from state 7, after the file showed no first line. It repeats the second-line
        /// read, which for an unchanged file finds nothing, so the run goes to rejection at 12.
        /// </summary>
        static void ReadSecondLineAgain(ref int state, ref int control, ref int resumeState, Exception error, ref bool fileExists, ref string firstLine, ref bool hasFirstLine, ref int firstValue, ref bool firstParsed, ref object lockObject, ref string secondLine, ref bool hasSecondLine, ref int secondValue, ref bool secondParsed, ref Exception caught)
        {
            secondLine = File.ReadLines(licenseFilePath).Skip(1).FirstOrDefault();
            hasSecondLine = secondLine != null;
            int nextState = ((!hasSecondLine) ? 1 : 0) * 4 + 8;
            state = nextState;
        }

        /// <summary>
        /// Writes the enabled item's logLine and a newline, then advances. (itemIndex &lt; length ?
        /// 1 : 0) * -4 + 23 gives 19 for the next item or 23 to move on to the next group. A null
        /// logLine still adds an empty line.
        /// </summary>
        static void AppendItemLog(ref int state, ref int control, ref int resumeState, Exception error, ref StringBuilder builder, ref object lockObject, ref InteractionHandlers[][] groups, ref int groupIndex, ref InteractionHandlers[] currentGroup, ref InteractionHandlers[] items, ref int itemIndex, ref InteractionHandlers item, ref bool itemEnabled, ref Exception caught)
        {
            builder.AppendLine(item.logLine);
            itemIndex++;
            int nextState = (itemIndex < items.Length ? 1 : 0) * -4 + 23;
            state = nextState;
        }

        /// <summary>
        /// Sets control to 0, the non-negative value that ends the BuildLog loop, after which the
        /// built text is returned.
        /// </summary>
        static void FinishLogBuild(ref int state, ref int control, ref int resumeState, Exception error, ref StringBuilder builder, ref object lockObject, ref InteractionHandlers[][] groups, ref int groupIndex, ref InteractionHandlers[] currentGroup, ref InteractionHandlers[] items, ref int itemIndex, ref InteractionHandlers item, ref bool itemEnabled, ref Exception caught)
        {
            control = 0;
        }

        /// <summary>
        /// The same test as AdvanceGroup without the increment, used once at the start. An empty
        /// outer array goes straight to 25 and yields an empty string; a null array throws on
        /// Length.
        /// </summary>
        static void CheckGroupIndex(ref int state, ref int control, ref int resumeState, Exception error, ref StringBuilder builder, ref object lockObject, ref InteractionHandlers[][] groups, ref int groupIndex, ref InteractionHandlers[] currentGroup, ref InteractionHandlers[] items, ref int itemIndex, ref InteractionHandlers item, ref bool itemEnabled, ref Exception caught)
        {
            int nextState = (groupIndex < groups.Length ? 1 : 0) * -7 + 25;
            state = nextState;
        }

        /// <summary>
        /// First item test for a freshly selected group: 19 if it has an item and 23 if it is
        /// empty, so empty groups add nothing.
        /// </summary>
        static void CheckItemIndex(ref int state, ref int control, ref int resumeState, Exception error, ref StringBuilder builder, ref object lockObject, ref InteractionHandlers[][] groups, ref int groupIndex, ref InteractionHandlers[] currentGroup, ref InteractionHandlers[] items, ref int itemIndex, ref InteractionHandlers item, ref bool itemEnabled, ref Exception caught)
        {
            int nextState = (itemIndex < items.Length ? 1 : 0) * -4 + 23;
            state = nextState;
        }

        /// <summary>
        /// Fetches the item and branches on its flag: (!enabled ? 1 : 0) * 1 + 20 gives 20 (append)
        /// for an enabled item and 21 (skip) otherwise. A null entry throws when isEnabled is read.
        /// </summary>
        static void SelectItem(ref int state, ref int control, ref int resumeState, Exception error, ref StringBuilder builder, ref object lockObject, ref InteractionHandlers[][] groups, ref int groupIndex, ref InteractionHandlers[] currentGroup, ref InteractionHandlers[] items, ref int itemIndex, ref InteractionHandlers item, ref bool itemEnabled, ref Exception caught)
        {
            item = items[itemIndex];
            itemEnabled = item.isEnabled;
            int nextState = ((!itemEnabled) ? 1 : 0) * 1 + 20;
            state = nextState;
        }

        /// <summary>
        /// This is the only step that sets control to 17, the single value Validate counts as
        /// success.
        /// </summary>
        static void AcceptLicense(ref int state, ref int control, ref int resumeState, Exception error, ref bool fileExists, ref string firstLine, ref bool hasFirstLine, ref int firstValue, ref bool firstParsed, ref object lockObject, ref string secondLine, ref bool hasSecondLine, ref int secondValue, ref bool secondParsed, ref Exception caught)
        {
            control = 17;
        }

        /// <summary>
        /// Trims the line and parses it as an int. Success goes to 4 (read the second line) and
        /// failure goes to 5 (reject). For example, " 42 " and "-7" pass, while "4.2", "" and
        /// "99999999999" (beyond int range) fail. Only whether the parse succeeds decides the
        /// branch.
        /// </summary>
        static void ParseFirstValue(ref int state, ref int control, ref int resumeState, Exception error, ref bool fileExists, ref string firstLine, ref bool hasFirstLine, ref int firstValue, ref bool firstParsed, ref object lockObject, ref string secondLine, ref bool hasSecondLine, ref int secondValue, ref bool secondParsed, ref Exception caught)
        {
            firstParsed = int.TryParse(firstLine.Trim(), out firstValue);
            int nextState = ((!firstParsed) ? 1 : 0) * 1 + 4;
            state = nextState;
        }

        /// <summary>
        /// Parses the second line the same way: 9 (accept) on success and 10 (reject) on failure.
        /// </summary>
        static void ParseSecondValue(ref int state, ref int control, ref int resumeState, Exception error, ref bool fileExists, ref string firstLine, ref bool hasFirstLine, ref int firstValue, ref bool firstParsed, ref object lockObject, ref string secondLine, ref bool hasSecondLine, ref int secondValue, ref bool secondParsed, ref Exception caught)
        {
            secondParsed = int.TryParse(secondLine.Trim(), out secondValue);
            int nextState = ((!secondParsed) ? 1 : 0) * 1 + 9;
            state = nextState;
        }

        /// <summary>
        /// True only when the licence file holds two integer lines.
        /// </summary>
        internal static bool Validate()
        {
            // All step state lives in these locals and is passed by ref, so each call starts fresh
            // at state 0 and separate calls share nothing.
            int state = 0, control = -1, resumeState = 0, firstValue = 0, secondValue = 0;
            Exception error = null, caught = null;
            bool fileExists = false, hasFirstLine = false, firstParsed = false, hasSecondLine = false, secondParsed = false;
            string firstLine = null, secondLine = null;
            object lockObject = null;
            // Loops until a step sets control to zero or more. A state with no case here would
            // spin forever, so every state a step can choose (1 to 5, 7 to 10, 12, 13) needs a
            // case.
            while (control < 0)
            {
                switch (state)
                {
                    case 0: BeginValidation(ref state, ref control, ref resumeState, error, ref fileExists, ref firstLine, ref hasFirstLine, ref firstValue, ref firstParsed, ref lockObject, ref secondLine, ref hasSecondLine, ref secondValue, ref secondParsed, ref caught); break;
                    case 1: CheckLicenseFile(ref state, ref control, ref resumeState, error, ref fileExists, ref firstLine, ref hasFirstLine, ref firstValue, ref firstParsed, ref lockObject, ref secondLine, ref hasSecondLine, ref secondValue, ref secondParsed, ref caught); break;
                    case 2: ReadFirstLine(ref state, ref control, ref resumeState, error, ref fileExists, ref firstLine, ref hasFirstLine, ref firstValue, ref firstParsed, ref lockObject, ref secondLine, ref hasSecondLine, ref secondValue, ref secondParsed, ref caught); break;
                    case 3: ParseFirstValue(ref state, ref control, ref resumeState, error, ref fileExists, ref firstLine, ref hasFirstLine, ref firstValue, ref firstParsed, ref lockObject, ref secondLine, ref hasSecondLine, ref secondValue, ref secondParsed, ref caught); break;
                    case 4: ReadSecondLine(ref state, ref control, ref resumeState, error, ref fileExists, ref firstLine, ref hasFirstLine, ref firstValue, ref firstParsed, ref lockObject, ref secondLine, ref hasSecondLine, ref secondValue, ref secondParsed, ref caught); break;
                    case 5: RejectFirstLine(ref state, ref control, ref resumeState, error, ref fileExists, ref firstLine, ref hasFirstLine, ref firstValue, ref firstParsed, ref lockObject, ref secondLine, ref hasSecondLine, ref secondValue, ref secondParsed, ref caught); break;
                    case 7: ReadSecondLineAgain(ref state, ref control, ref resumeState, error, ref fileExists, ref firstLine, ref hasFirstLine, ref firstValue, ref firstParsed, ref lockObject, ref secondLine, ref hasSecondLine, ref secondValue, ref secondParsed, ref caught); break;
                    case 8: ParseSecondValue(ref state, ref control, ref resumeState, error, ref fileExists, ref firstLine, ref hasFirstLine, ref firstValue, ref firstParsed, ref lockObject, ref secondLine, ref hasSecondLine, ref secondValue, ref secondParsed, ref caught); break;
                    case 9: AcceptLicense(ref state, ref control, ref resumeState, error, ref fileExists, ref firstLine, ref hasFirstLine, ref firstValue, ref firstParsed, ref lockObject, ref secondLine, ref hasSecondLine, ref secondValue, ref secondParsed, ref caught); break;
                    case 10: RejectSecondLine(ref state, ref control, ref resumeState, error, ref fileExists, ref firstLine, ref hasFirstLine, ref firstValue, ref firstParsed, ref lockObject, ref secondLine, ref hasSecondLine, ref secondValue, ref secondParsed, ref caught); break;
                    case 12: RejectSecondLine(ref state, ref control, ref resumeState, error, ref fileExists, ref firstLine, ref hasFirstLine, ref firstValue, ref firstParsed, ref lockObject, ref secondLine, ref hasSecondLine, ref secondValue, ref secondParsed, ref caught); break;
                    case 13: RejectMissingFile(ref state, ref control, ref resumeState, error, ref fileExists, ref firstLine, ref hasFirstLine, ref firstValue, ref firstParsed, ref lockObject, ref secondLine, ref hasSecondLine, ref secondValue, ref secondParsed, ref caught); break;
                }
            }
            // Control equals 17 only after AcceptLicense, because every rejection step leaves 20.
            return control == 17;
        }

        /// <summary>
        /// The logLine of each enabled entry, group by group, one a line.
        /// </summary>
        internal static string BuildLog(InteractionHandlers[][] groups)
        {
            // Starts at 16, the entry state of BuildLog. This loop's states (16 to 25) do not
            // overlap those of Validate (0 to 13).
            int state = 16, control = -1, resumeState = 0, groupIndex = 0, itemIndex = 0;
            Exception error = null, caught = null;
            StringBuilder builder = new StringBuilder();
            object lockObject = null;
            InteractionHandlers[] currentGroup = null, items = null;
            InteractionHandlers item = null;
            bool itemEnabled = false;
            // Trace for groups [[a enabled, b disabled], []]: 16, 17, 18, 22, 19, 20 (a), 19, 21
            // (b), 23, 18, 22, 23, 25. The result is a's logLine followed by one newline.
            while (control < 0)
            {
                switch (state)
                {
                    case 16: StartLogBuild(ref state, ref control, ref resumeState, error, ref builder, ref lockObject, ref groups, ref groupIndex, ref currentGroup, ref items, ref itemIndex, ref item, ref itemEnabled, ref caught); break;
                    case 17: CheckGroupIndex(ref state, ref control, ref resumeState, error, ref builder, ref lockObject, ref groups, ref groupIndex, ref currentGroup, ref items, ref itemIndex, ref item, ref itemEnabled, ref caught); break;
                    case 18: SelectGroup(ref state, ref control, ref resumeState, error, ref builder, ref lockObject, ref groups, ref groupIndex, ref currentGroup, ref items, ref itemIndex, ref item, ref itemEnabled, ref caught); break;
                    case 19: SelectItem(ref state, ref control, ref resumeState, error, ref builder, ref lockObject, ref groups, ref groupIndex, ref currentGroup, ref items, ref itemIndex, ref item, ref itemEnabled, ref caught); break;
                    case 20: AppendItemLog(ref state, ref control, ref resumeState, error, ref builder, ref lockObject, ref groups, ref groupIndex, ref currentGroup, ref items, ref itemIndex, ref item, ref itemEnabled, ref caught); break;
                    case 21: SkipItem(ref state, ref control, ref resumeState, error, ref builder, ref lockObject, ref groups, ref groupIndex, ref currentGroup, ref items, ref itemIndex, ref item, ref itemEnabled, ref caught); break;
                    case 22: CheckItemIndex(ref state, ref control, ref resumeState, error, ref builder, ref lockObject, ref groups, ref groupIndex, ref currentGroup, ref items, ref itemIndex, ref item, ref itemEnabled, ref caught); break;
                    case 23: AdvanceGroup(ref state, ref control, ref resumeState, error, ref builder, ref lockObject, ref groups, ref groupIndex, ref currentGroup, ref items, ref itemIndex, ref item, ref itemEnabled, ref caught); break;
                    case 25: FinishLogBuild(ref state, ref control, ref resumeState, error, ref builder, ref lockObject, ref groups, ref groupIndex, ref currentGroup, ref items, ref itemIndex, ref item, ref itemEnabled, ref caught); break;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// The counterpart of AppendItemLog for disabled items: it advances without writing and
        /// makes the same 19/23 choice.
        /// </summary>
        static void SkipItem(ref int state, ref int control, ref int resumeState, Exception error, ref StringBuilder builder, ref object lockObject, ref InteractionHandlers[][] groups, ref int groupIndex, ref InteractionHandlers[] currentGroup, ref InteractionHandlers[] items, ref int itemIndex, ref InteractionHandlers item, ref bool itemEnabled, ref Exception caught)
        {
            itemIndex++;
            int nextState = (itemIndex < items.Length ? 1 : 0) * -4 + 23;
            state = nextState;
        }
    }

}
