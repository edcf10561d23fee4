using System.Net.Http;
using System.Security.Cryptography;
using System.Text.Json;

namespace CalroNo;

internal sealed record TresxEntry(string Name, int Length, int Offset, byte[] Md5);
internal sealed record TresxVerificationResult(int FileCount, long PayloadBytes);
/// <summary>
/// Every item lands in exactly one of Uploads or Skips, because the split is on ShouldUpload alone.
/// </summary>
internal sealed record InstallClientPlan(
    List<InstallClientPlanItem> Items,
    List<string> Removed,
    bool UsedLiveManifest)
{
    /// <summary>
    /// Uploads, Skips and UploadBytes are computed once, when the record is built. Adding to or
    /// removing from Items later does not update them, so build a new plan instead.
    /// </summary>
    public List<InstallClientPlanItem> Uploads { get; } = Items.Where(item => item.ShouldUpload).ToList();
    public List<InstallClientPlanItem> Skips { get; } = Items.Where(item => !item.ShouldUpload).ToList();
    /// <summary>
    /// This is the sum of File.Size over uploads only; skipped files add nothing. For example,
    /// uploads of 10 and 25 bytes plus one skip give 35.
    /// </summary>
    public long UploadBytes { get; } = Items.Where(item => item.ShouldUpload).Sum(item => item.File.Size);
}

internal sealed record InstallClientPlanItem(
    InstallClientFile File,
    string RemotePath,
    bool ShouldUpload,
    string Reason);

internal sealed class StaffProfile
{
    public string Host { get; set; } = "";
    public int Port { get; set; } = 21;
    public bool EnableSsl { get; set; } = true;
    public bool Passive { get; set; } = true;
    public string RemoteDir { get; set; } = "/public_html/devlauncher";
    public string Username { get; set; } = "";
    public string ProtectedPassword { get; set; } = "";
    public bool SavePassword { get; set; }
    public string LocalMsi { get; set; } = "";
    public string LocalLatest { get; set; } = "";
    public string LocalInstallClient { get; set; } = "";
    public string RemoteInstallClientDir { get; set; } = "/public_html/installclient";
    public string VerifyBaseUrl { get; set; } = "https://talberen.example";
    /// <summary>
    /// Update history is kept per branch, and new profiles start on "main".
    /// </summary>
    public string SelectedBranch { get; set; } = "main";
    public string LauncherVersion { get; set; } = "";
    public string TresxSource { get; set; } = "";
    public string TresxOutput { get; set; } = "";
    public string TresxPassphrase { get; set; } = "";
    /// <summary>
    /// This starts empty rather than null, so callers can add to it without a null check.
    /// </summary>
    public List<UpdateRecord> UpdateHistory { get; set; } = new();
}

internal sealed class UpdateRecord
{
    public string Branch { get; set; } = "main";
    public string Kind { get; set; } = "";
    public string Version { get; set; } = "";
    public string Name { get; set; } = "";
    public string Description { get; set; } = "";
    public string ManifestPath { get; set; } = "";
    public string ManifestJson { get; set; } = "";
    public string ManifestSha256 { get; set; } = "";
    public int Files { get; set; }
    public long Bytes { get; set; }
    public string Utc { get; set; } = "";
    /// <summary>
    /// A blank or whitespace-only Name falls back to Version, so a record saved without a name
    /// still shows a label.
    /// </summary>
    public string DisplayName => string.IsNullOrWhiteSpace(Name) ? Version : Name;
}

internal sealed class LatestManifest
{
    public string Version { get; set; } = "";
    public string File { get; set; } = "";
    public long Size { get; set; }
    public string Download { get; set; } = "";
    public string Sha256 { get; set; } = "";
    public string UpdatedUtc { get; set; } = "";
    public string RecommendedSwgFolder { get; set; } = "";
}

internal sealed class InstallClientManifest
{
    public string Version { get; set; } = "";
    public string GeneratedUtc { get; set; } = "";
    public string BaseUrl { get; set; } = "";
    public int FileCount { get; set; }
    public long TotalBytes { get; set; }
    public List<InstallClientFile> Files { get; set; } = new();
}

internal sealed class InstallClientFile
{
    public string Path { get; set; } = "";
    public string SourcePath { get; set; } = "";
    public long Size { get; set; }
    public string Sha256 { get; set; } = "";
    public string Url { get; set; } = "";
    public string ModifiedUtc { get; set; } = "";
}
