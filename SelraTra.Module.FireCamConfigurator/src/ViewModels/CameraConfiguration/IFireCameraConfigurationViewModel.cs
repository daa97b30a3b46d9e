namespace SelraTra.Module.FireCamConfigurator.ViewModels.CameraConfiguration
{
    /// <summary>
    /// The view model of the camera configuration view.
    /// </summary>
    public interface IFireCameraConfigurationViewModel
    {
    }
}
