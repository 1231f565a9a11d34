using System;
using System.Collections;

namespace ImageShackUpload
{
    /// <summary>
    /// The target stage name plus the arguments that the next stage reads. Missing keys read as
    /// null.
    /// </summary>
    public class RequestedSwitchStageEventArgs : EventArgs
    {
        public string StageName;
        public Hashtable SwitchArguments;
        public RequestedSwitchStageEventArgs(string stageName, Hashtable switchArguments)
        {
            this.StageName = stageName;
            this.SwitchArguments = switchArguments;
        }
    }
}
