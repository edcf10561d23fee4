/*
 * Builds a staff profile holding one launcher update record and a three-file client manifest,
 * plans an upload for every file except the base archive, prints the plan summary and record
 * label, then writes the profile and a latest-launcher manifest as indented JSON.
 */
using System.Text.Json;
using CalroNo;

var profile = new StaffProfile { Host = "ftp.local", LauncherVersion = "2.4.0" };
var record = new UpdateRecord { Kind = "launcher", Version = "2.4.0", Utc = "2026-12-14T08:00:00Z" };
profile.UpdateHistory.Add(record);

var manifest = new InstallClientManifest
{
    Version = "2.4.0",
    Files =
    {
        new InstallClientFile { Path = "bin/client.exe", Size = 10 },
        new InstallClientFile { Path = "data/patch.tre", Size = 25 },
        new InstallClientFile { Path = "data/base.tre", Size = 40 },
    },
};
// The base archive is already on the server unchanged, so the plan skips it.
var items = manifest.Files
    .Select(file => (File: file, Upload: file.Path != "data/base.tre"))
    .Select(f => new InstallClientPlanItem(f.File, profile.RemoteInstallClientDir + "/" + f.File.Path,
        f.Upload, f.Upload ? "new" : "unchanged"))
    .ToList();
var plan = new InstallClientPlan(items, new List<string>(), false);

// Expected output is two uploads and one skip, with upload bytes 10 + 25 = 35, since the skipped
// 40-byte archive is not counted.
Console.WriteLine($"Uploads: {plan.Uploads.Count}, skips: {plan.Skips.Count}, upload bytes: {plan.UploadBytes}");
Console.WriteLine($"Record label: {record.DisplayName}");

var options = new JsonSerializerOptions { WriteIndented = true };
var latest = new LatestManifest { Version = "2.4.0", File = "launcher.msi", Size = 1024, UpdatedUtc = record.Utc };
Console.WriteLine(JsonSerializer.Serialize(profile, options));
Console.WriteLine(JsonSerializer.Serialize(latest, options));
