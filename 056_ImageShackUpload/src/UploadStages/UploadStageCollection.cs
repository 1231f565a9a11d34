/*
 * List of stages that can also be indexed by Name. It returns the first match from a linear search
 * and throws NullReferenceException when no name matches.
 */
using System;
using System.Collections.Generic;

namespace ImageShackUpload.UploadStages
{
    public class UploadStageCollection : List<UploadStage>
    {
        public UploadStage this[string name]
        {
            get
            {
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Name == name)
                    {
                        return this[i];
                    }
                }

                throw new NullReferenceException();
            }
        }
    }
}
