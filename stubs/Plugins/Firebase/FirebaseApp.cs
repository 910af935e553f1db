// Stand-in for the Firebase SDK for Unity: FirebaseApp and the dependency check (always available; nothing to set up).
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available,
    }

    public sealed class FirebaseApp
    {
        private static readonly FirebaseApp defaultInstance = new FirebaseApp();

        private FirebaseApp()
        {
        }

        public static FirebaseApp DefaultInstance
        {
            get { return defaultInstance; }
        }

        public string Name
        {
            get { return "[DEFAULT]"; }
        }

        /// <summary>Already completed with Available.</summary>
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            return Task.FromResult(DependencyStatus.Available);
        }
    }
}
