using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.Utils;
using FenleRel.Live;
using System;
using System.Runtime.InteropServices;
using System.Text.Unicode;
namespace FenleRel.Internal.ACSWrappers
{
    /// <summary>
    /// Represents a wrapper of the native Discovery that exposes managed-type methods for usage in C#.
    /// </summary>
    internal class DiscoveryACS : DisposableObject
    {
        private readonly nint nativeDiscovery;

        /// <summary>
        /// Default constructor: creates Discovery object to perform camera discovery with cameras over network and USB ports.
        /// </summary>
        internal DiscoveryACS()
        {
            // The native discovery object is owned by this wrapper and freed on dispose.
            nativeDiscovery = DiscoveryImport.ACS_Discovery_alloc();
            ErrorException.CheckExceptionStatus();
        }
        protected override void DisposeUnmanagedResources()
        {
            // Any running scan is stopped first so that no callbacks fire after the native object
            // is freed.
            Stop();
            DiscoveryImport.ACS_Discovery_free(nativeDiscovery);
            base.DisposeUnmanagedResources();
        }

        /// <summary>
        /// Checks whether a scan is in progress
        /// </summary>
        internal bool IsScanning()
        {
            var res= DiscoveryImport.ACS_Discovery_isScanning(nativeDiscovery);
            ErrorException.CheckExceptionStatus();
            return res;
        }

        /// <summary>
        /// <c>Scan</c> Scans through all discoverable cameras.
        /// Starts a scan which will find all discoverable cameras and trigger the attached events
        /// </summary>
        /// <param name="interfaces"> interfaces to scan for discoverable cameras</param>
        internal void Scan( CommunicationInterface interfaces)
        {
            // The four delegates must be passed in this order: found, error, lost, finished.
            DiscoveryImport.ACS_Discovery_scan( nativeDiscovery, interfaces, OnCameraFound, OnDiscoveryError, OnCameraLost,
                                                OnDiscoveryFinished, PropertyACS.NoContext );
            ErrorException.CheckExceptionStatus();
        }

        /// <summary>
        /// <c>Stop</c> Stops an ongoing discovery scan.
        /// Stops any ongoing camera scan of redetect and frees the saved state of that scan
        /// </summary>
        internal void Stop()
        {
            // Unlike the other calls, this one is not followed by an error check, so it can also
            // run during dispose.
            DiscoveryImport.ACS_Discovery_stop( nativeDiscovery );
        }

        /// <summary>
        /// The events are static, so handlers receive results from every discovery instance, and
        /// the sender is always null.
        /// </summary>
        public static event EventHandler<DiscoveredCamera> CameraFound;
        public static event EventHandler<Identity> CameraLost;
        public static event EventHandler<CommunicationInterface> DiscoveryFinished;
        public static event EventHandler<DiscoveryErrorEventArgs> DiscoveryError;

        // Native code calls these while a scan runs, after Scan has returned, so they are built once
        // and stay referenced here.
        private static readonly DiscoveryImport.ACS_OnCameraFound OnCameraFound = GetOnCameraFound();
        private static readonly DiscoveryImport.ACS_OnCameraLost OnCameraLost = GetOnCameraLost();
        private static readonly DiscoveryImport.ACS_OnDiscoveryFinished OnDiscoveryFinished = GetOnDiscoveryFinished();
        private static readonly DiscoveryImport.ACS_OnDiscoveryError OnDiscoveryError = GetOnDiscoveryError();


        private static DiscoveryImport.ACS_OnCameraFound GetOnCameraFound()
        {
            return ( IntPtr nativeDiscoveredCamera, IntPtr context ) =>
            {

                // The display name is copied into a managed string while the native camera
                // pointer is still valid inside the callback.
                var name = CStringMarshaler.ToString( DiscoveryImport.ACS_DiscoveredCamera_getDisplayName( nativeDiscoveredCamera ) );
                ErrorException.CheckExceptionStatus();
                var id= DiscoveryImport.ACS_DiscoveredCamera_getIdentity( nativeDiscoveredCamera );
                ErrorException.CheckExceptionStatus();
                // The identity is copied, so the event data does not depend on the native camera
                // object outliving the callback.
                var cam = new DiscoveredCamera { DisplayName = name, Identity = new Identity(IdentityACS.FromIdentityCopy(id)) };

                CameraFound?.Invoke( null, cam );
            };
        }

        private static DiscoveryImport.ACS_OnCameraLost GetOnCameraLost()
        {
            return ( IntPtr nativeIdentity, IntPtr context ) =>
            {
                // The native identity is copied before the handlers run.
                CameraLost?.Invoke( null, new Identity( IdentityACS.FromIdentityCopy(nativeIdentity) ));
            };
        }

        private static DiscoveryImport.ACS_OnDiscoveryFinished GetOnDiscoveryFinished()
        {
            return ( CommunicationInterface communicationInterface, IntPtr context ) =>
            {
                DiscoveryFinished?.Invoke( null, communicationInterface );
            };
        }
        private static DiscoveryImport.ACS_OnDiscoveryError GetOnDiscoveryError()
        {
            return ( CommunicationInterface communicationInterface, ACS_Error nativeError, IntPtr context ) =>
            {
                // The native error value is wrapped first so that handlers get a managed Error
                // object.
                DiscoveryError?.Invoke( null, new DiscoveryErrorEventArgs( communicationInterface, new Error(new ErrorACS( nativeError )) ) );
            };
        }
    }
}
