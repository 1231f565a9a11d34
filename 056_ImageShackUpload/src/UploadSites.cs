/*
 * Delegate signatures for a stage's requests to switch stage, add a link or show an error, and for
 * upload progress reports.
 */
using ImageShackUpload.UploadSites;
using System.Windows.Forms;
using SBCommon;

namespace ImageShackUpload
{
    public delegate void ReqestedSwitchStageEventHandler(object sender, RequestedSwitchStageEventArgs e);


    public delegate void RequestedAddLinkEventHandler(object sender, RequestedAddLinkEventArgs e);


    public delegate void RequestedShowErrorEventHandler(object sender, RequestedShowErrorEventArgs e);


    public delegate void UploadProgressEventHandler(object sender, UploadProgressEventArgs e);
}
