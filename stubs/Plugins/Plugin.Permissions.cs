// Stand-in for Plugin.Permissions: the phone's permission store. A permission is unknown until it is asked for,
// and the phone's user grants what the app asks.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission { Unknown, Location }

    public enum PermissionStatus { Unknown, Denied, Granted }
}

namespace Plugin.Permissions
{
    public class CrossPermissions
    {
        public static CrossPermissions Current { get; } = new CrossPermissions();

        readonly Dictionary<Permission, PermissionStatus> statuses = new Dictionary<Permission, PermissionStatus>();

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            lock (statuses)
                return Task.FromResult(statuses.TryGetValue(permission, out var status) ? status : PermissionStatus.Unknown);
        }

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            lock (statuses)
            {
                foreach (var permission in permissions)
                    statuses[permission] = PermissionStatus.Granted;
                return Task.FromResult(permissions.ToDictionary(p => p, p => statuses[p]));
            }
        }

        /// <summary>
        /// Always false in this stub, unlike Android, where the system reports whether an earlier
        /// denial calls for an explanation.
        /// </summary>
        public Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission) => Task.FromResult(false);
    }
}
