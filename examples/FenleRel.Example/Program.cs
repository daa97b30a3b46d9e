// Discovers a camera over USB, connects, prints its information, battery level and time, disconnects.
using FenleRel;
using FenleRel.Live;

// Reads model, battery and clock through the remote control obtained after connecting; the
// discovery stays open until the program ends, and exit code 1 means no camera was reported during
// the scan.
using var discovery = new Discovery();
DiscoveredCamera? found = null;
// The ??= keeps only the first camera reported; later ones are ignored.
discovery.CameraFound += (_, e) => found ??= e.Camera;
discovery.Scan(CommunicationInterface.USB);
if (found == null)
{
    Console.WriteLine("No camera found.");
    return 1;
}

Console.WriteLine($"Found {found.DisplayName} ({found.Identity.DeviceId()})");
var camera = new Camera();
camera.Connect(found.Identity);
var remote = camera.GetRemoteControl()!;
var info = remote.GetCameraInformation();
Console.WriteLine($"Model:    {info.ModelName}");
Console.WriteLine($"Serial:   {info.SerialNumber}");
Console.WriteLine($"Firmware: {info.FirmwareRevision}");
Console.WriteLine($"Image:    {info.ResolutionWidth}x{info.ResolutionHeight}");
Console.WriteLine($"Battery:  {remote.Battery.GetBatteryPercentage()}%");
// The u format prints the universal sortable pattern, yyyy-MM-dd HH:mm:ssZ.
Console.WriteLine($"Time:     {remote.System.GetTime():u} ({remote.System.GetTimeZoneName()})");
camera.Disconnect();
Console.WriteLine("Disconnected.");
return 0;
