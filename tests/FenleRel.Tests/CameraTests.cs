/*
 * Tests of the FenleRel camera library: discovery over USB and the network, connecting by
 * discovery or by IP address, camera information, system time, time zone, factory reset and
 * reboot, and the battery. Most tests connect through ConnectedCamera, and because they all share
 * one camera, one test's settings reach the next; the reboot test ends with a factory reset for
 * that reason.
 */
using FenleRel;
using FenleRel.Exceptions;
using FenleRel.Internal.ACSWrappers;
using FenleRel.Live;
using Xunit;

public class CameraTests
{
    /// <summary>
    /// The model is the environment variable when it is set and not empty; the pattern rejects both
    /// null and "", and then K65 is used.
    /// </summary>
    private static readonly string Model = Environment.GetEnvironmentVariable("ATLAS_STANDIN_MODEL") is { Length: > 0 } m ? m : "K65";

    [Fact]
    public void Discovery_ReportsTheCameraOnEachInterfaceAskedThenFinishes()
    {
        using var discovery = new Discovery();
        var found = new List<CommunicationInterface>();
        var finished = new List<CommunicationInterface>();
        discovery.CameraFound += (_, e) => { found.Add(e.Camera.Identity.CommunicationInterface()); Assert.Contains(Model, e.Camera.DisplayName); };
        discovery.DiscoveryFinished += (_, e) => finished.Add(e.CommunicationInterface);

        // Asking for both flags is expected to report the camera once per interface, USB before
        // Network, with DiscoveryFinished in the same order.
        discovery.Scan(CommunicationInterface.USB | CommunicationInterface.Network);

        Assert.Equal(new[] { CommunicationInterface.USB, CommunicationInterface.Network }, found);
        Assert.Equal(found, finished);
        // Scan is expected to return only when scanning is done, so no waiting is needed before
        // these checks.
        Assert.False(discovery.IsScanning());

        var disposed = new Discovery();
        var reportedAfterDispose = false;
        disposed.CameraFound += (_, _) => reportedAfterDispose = true;
        disposed.Dispose();
        // The scan is run on the live discovery, and the handler of the one already disposed must
        // not fire.
        discovery.Scan(CommunicationInterface.USB);
        Assert.False(reportedAfterDispose);
    }

    [Fact]
    public void Identity_FromIpConnectsOverTheNetwork()
    {
        using var identity = Identity.FromIp("127.0.0.1");
        Assert.Equal(CommunicationInterface.Network, identity.CommunicationInterface());
        Assert.True(identity.IsValid());
        var camera = new Camera();
        camera.Connect(identity);
        Assert.True(camera.IsConnected());
        camera.Disconnect();
    }

    [Fact]
    public void Connect_GivesARemoteControl_UntilDisconnected()
    {
        var cam = new ConnectedCamera();
        Assert.True(cam.Camera.IsConnected());
        // The identity's device id is expected to equal the serial number that the remote control
        // reports.
        Assert.Equal(cam.Identity.DeviceId(), cam.Remote.GetCameraInformation().SerialNumber);

        cam.Dispose();

        Assert.False(cam.Camera.IsConnected());
        // After disconnecting, the camera hands out no remote control, and the one taken earlier
        // stays usable only to throw.
        Assert.Null(cam.Camera.GetRemoteControl());
        var e = Assert.Throws<ErrorException>(() => cam.Remote.Battery.GetBatteryPercentage());
        Assert.Equal("the camera is not connected", e.GetMessage());
    }

    [Fact]
    public async Task CameraInformation_NamesTheEmulatedModel_SyncAndAsync()
    {
        using var cam = new ConnectedCamera();
        var info = cam.Remote.GetCameraInformation();
        Assert.Equal(Model, info.ModelName);
        Assert.True(info.ResolutionWidth > 0 && info.ResolutionHeight > 0);
        Assert.Equal(info.SerialNumber, (await cam.Remote.GetCameraInformationAsync()).SerialNumber);
    }

    [Fact]
    public async Task System_TimeAndZoneAreKept_FactoryResetRestoresThem_RebootDropsTheLink()
    {
        var earlier = new ConnectedCamera();
        earlier.Dispose();
        Error? strayed = null;
        // This handler goes on a camera already disconnected, so the later reboot must leave
        // strayed null, as checked below.
        earlier.Camera.Disconnected += (_, e) => strayed = e.Error;
        using var cam = new ConnectedCamera();
        var system = cam.Remote.System;
        var time = new DateTime(2026, 3, 4, 5, 6, 7);
        system.SetTime(time);
        await system.SetTimeZoneNameAsync("Europe/Stockholm");
        Assert.Equal(time, await system.GetTimeAsync());
        Assert.Equal("Europe/Stockholm", system.GetTimeZoneName());
        Assert.True(system.IsSystemUp());

        await system.FactoryResetAsync();
        // A factory reset brings the time zone back to UTC.
        Assert.Equal("UTC", system.GetTimeZoneName());

        system.SetTimeZoneName("Europe/Stockholm");
        Error? dropped = null;
        cam.Camera.Disconnected += (_, e) => dropped = e.Error;
        system.Reboot();
        // A reboot raises Disconnected with an error and drops the link.
        Assert.NotNull(dropped);
        Assert.Null(strayed);
        Assert.False(cam.Camera.IsConnected());
        using var again = new ConnectedCamera();
        // The zone set before the reboot survives it, and the factory reset after this check puts
        // the camera back to its defaults for later tests.
        Assert.Equal("Europe/Stockholm", again.Remote.System.GetTimeZoneName());
        again.Remote.System.FactoryReset();
    }

    [Fact]
    public async Task Battery_ReportsAPercentage()
    {
        using var cam = new ConnectedCamera();
        int percentage = cam.Remote.Battery.GetBatteryPercentage();
        Assert.InRange(percentage, 0, 100);
        // The synchronous and asynchronous reads are expected to give the same percentage.
        Assert.Equal(percentage, await cam.Remote.Battery.GetBatteryPercentageAsync());
    }
}
