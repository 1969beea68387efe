using System;
using System.Xml.Serialization;
using System.Windows.Forms;


namespace AM43UpdatingUtility
{
    /// <summary> 
/// Class to hold the serial data sent over as part of a SerialDataReceived event.  This only holds SERIAL data.
/// </summary> 
    public class SerialDataEventArgs : EventArgs
    {
        public byte[] Data;
        public string DataIN;

    
        /// <summary> 
        /// Initialize the SerialDataEventArgs Class. 
        /// </summary>
        public SerialDataEventArgs(string data)
        {
            // The line is parsed here, during construction, before any event handler runs.
            DataIN = data;
            // With BTerminal off, lines are stored but never parsed.
            if (GlobalClass.BTerminal)
            {
                SerialRoutines.globalRef.ParseIncoming(DataIN);
            }
        }
    }
}
