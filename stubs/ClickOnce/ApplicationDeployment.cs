// Stand-in for ClickOnce (System.Deployment.Application): the program is never network-deployed here; a small replacement written for the program, not the original.
using System;
using System.ComponentModel;

namespace System.Deployment.Application
{
	public delegate void CheckForUpdateCompletedEventHandler(object sender, CheckForUpdateCompletedEventArgs e);

	public delegate void DeploymentProgressChangedEventHandler(object sender, DeploymentProgressChangedEventArgs e);

	/// <summary>
	/// The deployment the program was installed by. The program is not installed over the network,
	/// so IsNetworkDeployed is false and no deployment exists: CurrentDeployment throws, as it does
	/// for a program not network-deployed.
	/// </summary>
	public sealed class ApplicationDeployment
	{
		private ApplicationDeployment()
		{
		}

		public static bool IsNetworkDeployed
		{
			get { return false; }
		}

		public static ApplicationDeployment CurrentDeployment
		{
			get { throw new InvalidOperationException("The application is not network-deployed."); }
		}

		// No instance can exist (CurrentDeployment throws), so these members are never reached
		// and the events are never raised.
		public event CheckForUpdateCompletedEventHandler CheckForUpdateCompleted { add { } remove { } }
		public event AsyncCompletedEventHandler UpdateCompleted { add { } remove { } }
		public event DeploymentProgressChangedEventHandler UpdateProgressChanged { add { } remove { } }

		public void CheckForUpdateAsync()
		{
			throw new InvalidOperationException("The application is not network-deployed.");
		}

		public void CheckForUpdateAsyncCancel()
		{
			throw new InvalidOperationException("The application is not network-deployed.");
		}

		public void UpdateAsync()
		{
			throw new InvalidOperationException("The application is not network-deployed.");
		}

		public void UpdateAsyncCancel()
		{
			throw new InvalidOperationException("The application is not network-deployed.");
		}
	}

	/// <summary>
	/// Result of CheckForUpdateAsync; never made, since no deployment exists.
	/// </summary>
	public class CheckForUpdateCompletedEventArgs : AsyncCompletedEventArgs
	{
		private CheckForUpdateCompletedEventArgs() : base(null, false, null)
		{
		}

		public bool UpdateAvailable
		{
			get { return false; }
		}

		public Version AvailableVersion
		{
			get { return null; }
		}

		public long UpdateSizeBytes
		{
			get { return 0; }
		}
	}

	/// <summary>
	/// Progress of UpdateAsync; never made, since no deployment exists.
	/// </summary>
	public class DeploymentProgressChangedEventArgs : ProgressChangedEventArgs
	{
		private DeploymentProgressChangedEventArgs() : base(0, null)
		{
		}

		public long BytesCompleted
		{
			get { return 0; }
		}

		public long BytesTotal
		{
			get { return 0; }
		}
	}
}
