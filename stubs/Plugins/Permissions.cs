// Stand-in for Plugin.Permissions (not available here): CrossPermissions.Current. This device grants
// every permission the app asks for. Opening the app's settings page is shown on the device screen
// (the console).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Location,
        Photos
    }

    public enum PermissionStatus
    {
        Denied,
        Granted,
        Unknown
    }

    public interface IPermissions
    {
        Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission);

        Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions);

        Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission);

        bool OpenAppSettings();
    }
}

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        public static IPermissions Current { get; } = new GrantedPermissions();
    }

    internal class GrantedPermissions : IPermissions
    {
        /// <summary>
        /// Every status here is Granted and no prompt is shown; Plugin.Permissions asks the
        /// platform for the real state and may prompt the user.
        /// </summary>
        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
            => Task.FromResult(PermissionStatus.Granted);

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
            => Task.FromResult(permissions.Distinct().ToDictionary(p => p, p => PermissionStatus.Granted));

        public Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission)
            => Task.FromResult(false);

        public bool OpenAppSettings()
        {
            Console.WriteLine("[settings] app settings opened");
            return true;
        }
    }
}
