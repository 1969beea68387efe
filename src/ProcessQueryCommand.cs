using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AM43UpdatingUtility
{
    /// <summary>
    /// Every constructor call overwrites globalRef, so it points to whichever instance was created
    /// last.
    /// </summary>
    class ProcessQueryCommand
    {
        public static ProcessQueryCommand globalRef;
        
        public ProcessQueryCommand()
        {
            globalRef = this;
        }

        int queryLine;
        string rxString;

        public string RXString
        {
            get { return rxString; }
            set { rxString = value; }
        }

        public int QueryLine
        {
            get { return queryLine; }
            set { queryLine = value; }
        }

        //This function process the query returned
        //--used in QueryMode
        public void ProcessQuery(string line)
        {
            // The NUL-to-space text, not the raw input, is what gets shown, logged and appended to
            // Query, so later searches of Query never see NUL characters.
            string asciiStr = ConvertNullToSpacesRegex(line);

            Form1.globalRef.SendUpdateToTerminal(asciiStr);

            extConsole.globalRef.Info(asciiStr, ": Query Printout  :");

            //fill string builder with the line sent from COM PORT
            GlobalClass.Query.Append(asciiStr);

            //Device searching area
            if (GlobalClass.SearchDevice)
            {
                // The whole accumulated Query is searched on every chunk, so an "AM43" split
                // across two received chunks is still found once the second part arrives.
                GlobalClass.FoundDevice = CheckForDevice(GlobalClass.Query.ToString());

                if (GlobalClass.FoundDevice != "none")
                {
                    FindDevice(GlobalClass.FoundDevice);
                    // The flag is cleared only on a match; until then each new chunk triggers
                    // another scan of the full buffer.
                    GlobalClass.SearchDevice = false;
                }
            }
        }

        //To help find the am43 device
        private string CheckForDevice(string data)
        {
            if (string.IsNullOrEmpty(data))
                return "none";

            int indexFound = data.IndexOf("AM43", 0);
           
            if (indexFound > -1)
                return "AM43";
            else
                return "none";
        }

        //To help find the am43 device
        private void FindDevice(string device)
        {
            //If am43 digitizer found
            if (device == "AM43")
            {
                if (GlobalClass.UpdatingModeSet)
                    Form1.globalRef.ReloadSettings();
                else
                    SerialRoutines.globalRef.setSerialNumber();
            }
            else
            {
                MessageBox.Show(" No device found.");
            }
            // Runs whether or not the device matched.
            CommandSendingRoutines.globalRef.ResetCommand();
        }

        /// <summary>
        /// Replace all occurences of Ascii NUL 
        /// characters with a balnk space in the 
        /// string returned by the Digitizer
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string ConvertNullToSpacesRegex(string value)
        {
            // Replace an occurrence of Ascii NUL character, '\u0000' with an empty space 
            value = Regex.Replace(value, "[\0]", " ");
            return value;
        }

        public string GetSerialNo()
        {
            string sQuery = GlobalClass.Query.ToString();
            int indexFound = 0;

            indexFound = sQuery.IndexOf("AM43");

            //check for non-negative condition
            if (indexFound >= 0)
            {
                int indexFound2 = 0;

                // The "(" is searched from the first "AM43" onward, so brackets earlier in the
                // buffer are ignored.
                indexFound2 = sQuery.IndexOf("(", indexFound);

                if (indexFound2 > 0)
                {
                    //pull the next 4 characters for Device Serial Number
                    string serialnum = sQuery.Substring(indexFound2 + 1, 4);
                    GlobalClass.SetQuerySettings("SerialNo", serialnum);

                    return serialnum;
                }
                return "---";
            }
            return "---";
        }

        //Method to process all the query's string and store in files accordingly
        public void StoreCurrentQuerySettings()
        {
            //Get digitizer Baud Rates and its settings
            string queryText = GetQueryBlockofInterest();

            // "---" is the marker from GetQueryBlockofInterest for "no AM43 ... **USER block
            // found".
            if (queryText != "---")
            {
                //Get serial number idenfication value
                int am43Index = queryText.IndexOf("AM43");

                //Get high baud rate
                int highIndex = queryText.IndexOf("HIGH");
                int in1Index = queryText.IndexOf("IN1");
                int outIndex = queryText.IndexOf("OUT");
                int errorIndex = queryText.IndexOf("Error");

                // A block without each field, in this order, stores nothing, like no block at all.
                if (highIndex < am43Index || in1Index < highIndex || outIndex < in1Index || errorIndex < outIndex)
                    return;

                //Capture device serial number
                string item1 = queryText.Substring(am43Index, highIndex - am43Index);

                int bracketIndex = item1.IndexOf("(");

                //get the 4 characters representing devices serial number
                string serialnum = item1.Substring(bracketIndex + 1, 4);
                GlobalClass.SetQuerySettings("SerialNo", serialnum);

                //Capture Baud Rate
                //HIGH.......
                string item2 = queryText.Substring(highIndex, in1Index - highIndex);
                // Each field is the last space-separated word of its first line. Example: "HIGH
                // baud 38400\n" gives "38400". A segment with no "\n" makes the Substring below
                // throw.
                int vIndex = item2.IndexOf("\n");
                string firstLine = item2.Substring(0, vIndex + 1);

                //Find the last word
                int vInd = firstLine.LastIndexOf(" ");
                vIndex = firstLine.IndexOf("\n");

                //Get the item after the last space
                string highBaud = firstLine.Substring(vInd + 1, vIndex - (vInd + 1));
                GlobalClass.SetQuerySettings("HighBaud", highBaud);

                //IN1....
                string item3 = queryText.Substring(in1Index, outIndex - in1Index);
                vIndex = item3.IndexOf("\n");
                string secondLine = item3.Substring(0, vIndex + 1);

                //Find the last word 
                vInd = secondLine.LastIndexOf(" ");
                vIndex = secondLine.IndexOf("\n");

                //Get the item after the last space
                string vIn1Baud = secondLine.Substring(vInd + 1, vIndex - (vInd + 1));
                GlobalClass.SetQuerySettings("IN1Baud", vIn1Baud);

                //OUT....
                string item4 = queryText.Substring(outIndex + 1, errorIndex - (outIndex + 1));
                vIndex = item4.IndexOf("\n");
                string thirdLine = item4.Substring(0, vIndex + 1);

                //Find the last word
                vInd = thirdLine.LastIndexOf(" ");
                vIndex = thirdLine.IndexOf("\n");

                //Get all the characters after the space
                string outTalk = thirdLine.Substring(vInd + 1, vIndex - (vInd + 1));

                //determine if out_tlk was ON/OFF 
                if (outTalk == "Disabled")
                    GlobalClass.SetQuerySettings("Out_Tlk", "False");
                else
                    GlobalClass.SetQuerySettings("Out_Tlk", "True");

                //Capture Error Reporting
                //Remove everything upto Error
                string item5 = queryText.Remove(0, errorIndex - 1);
                vIndex = item5.IndexOf("\n");
                string fourthLine = item5.Substring(0, vIndex + 1);

                //Find the last word
                vInd = fourthLine.LastIndexOf(" ");
                vIndex = fourthLine.IndexOf("\n");

                //Get all the characters after the space
                string errorReporting = fourthLine.Substring(vInd + 1, vIndex - (vInd + 1));

                // Only the exact word "ON" enables error reporting.
                if (errorReporting == "ON")
                    GlobalClass.SetQuerySettings("ErrorRpt", "True");
                else
                    GlobalClass.SetQuerySettings("ErrorRpt", "False");

                // The config screen is refreshed only after all five settings have been stored.
                Form1.globalRef.UpdateConfigSettings();
            }

        }

        //get the query text of interest
        private string GetQueryBlockofInterest()
        {
            string queryText = "---";

            string text = extConsole.globalRef.rtfConsole.Text; //display Rich Text Box

            //check for empty condition
            if (!string.IsNullOrWhiteSpace(text))
            {
                //check for the Query Digitizer Settings in the Rich Text Box
                //Find Index of AM43 string
                int am43Index = text.IndexOf("AM43");

                //Find Index of **USER string
                int userIndex = text.IndexOf("**USER");
                
                // If "AM43" or "**USER" is missing, or "**USER" comes first, the result stays "---".
                if (am43Index >= 0 && userIndex > am43Index)
                {
                    //get the query text of interest
                    queryText = text.Substring(am43Index, userIndex - am43Index - 1);
                }
                else
                {
                    queryText = "---";
                }
            }
            return queryText;
        }        
    }
}
