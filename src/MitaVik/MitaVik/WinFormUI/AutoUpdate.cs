/*
 * Checks a remote XML document for a newer release and, when one exists, offers to open its
 * download page in the browser. CheckNewVersion downloads the document and compares its
 * latest-version date with the date given to the constructor. It stores the download address and
 * the force flag in fields that WebUpgrade then reads. TryGetWebUri filters the address before it
 * is launched. A forced update ends the running process after the prompt, whichever answer is
 * given.
 */
namespace MitaVik.WinFormUI
{
    using App.Text;
    using MitaVik.WinFormUI.Properties;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;

    public class AutoUpdate
    {
        private static readonly string rootName = ConstString.CHECK_VERSION_ROOT;
        private static readonly string latestVersionDateNodeName = ConstString.LATEST_VERSION_DATE;
        private static readonly string latestVersionDownloadUriNodeName = ConstString.LATEST_VERSION_DOWNLOAD_URI;
        private static readonly string forceUpdateNodeName = ConstString.FORCE_UPDATE;
        private string _checkVersionURL;
        private string _downloadUrl;
        private string _strCurrentVersion;
        private DateTime _currentVersionDate;
        private bool _forceUpdate;

        public AutoUpdate(string checkVersionURL, string strCurrentVersion, DateTime currentVersionDate)
        {
            this._checkVersionURL = checkVersionURL;
            this._strCurrentVersion = strCurrentVersion;
            this._currentVersionDate = currentVersionDate;
        }

        public void CheckNewVersion()
        {
            // Any failure, such as a network error, unreadable XML or a date that cannot be
            // converted, ends the check silently with no prompt.
            try
            {
                using (WebClient webClient = new WebClient())
                using (MemoryStream stream = new MemoryStream(webClient.DownloadData(this._checkVersionURL)))
                {
                    XmlHelper helper = new XmlHelper(stream);
                    // Each node path is built by placing EncodedStrings.GetString30() before the
                    // root name and again before the child node name.
                    string pathNode = EncodedStrings.GetString30() + rootName + EncodedStrings.GetString30() + latestVersionDateNodeName;
                    DateTime time = Convert.ToDateTime(helper.GetPathNodeValue(pathNode));
                    // Only a strictly later date leads to the prompt; an equal date counts as
                    // current.
                    if (time.CompareTo(this._currentVersionDate) > 0)
                    {
                        this._downloadUrl = helper.GetPathNodeValue(EncodedStrings.GetString30() + rootName + EncodedStrings.GetString30() + latestVersionDownloadUriNodeName);
                        // When the force node is missing or not a valid boolean, the update is
                        // treated as forced.
                        if (!bool.TryParse(helper.GetPathNodeValue(EncodedStrings.GetString30() + rootName + EncodedStrings.GetString30() + forceUpdateNodeName), out this._forceUpdate))
                        {
                            this._forceUpdate = true;
                        }
                        this.WebUpgrade();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void WebUpgrade()
        {
            if (TopMostMessageBox.Show(Resources.MEXBOX_ASK_FOR_UPDATE_TIPS, Resources.COMMOM_SOFTWARE_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Uri downloadUri;
                if (TryGetWebUri(this._downloadUrl, out downloadUri))
                {
                    Process.Start(downloadUri.AbsoluteUri);
                }
            }
            // This runs after either answer, so a forced update ends the application even when the
            // download page was opened.
            if (this._forceUpdate)
            {
                Process.GetCurrentProcess().Kill();
            }
        }

        private static bool TryGetWebUri(string url, out Uri uri)
        {
            // Only a non-empty absolute http or https address, after trimming, is accepted. A file
            // path, another scheme or a relative address yields false and a null uri, so nothing
            // is started.
            if (!string.IsNullOrEmpty(url) && Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                return true;
            }
            uri = null;
            return false;
        }
    }
}
