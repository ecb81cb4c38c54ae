/*
 * Holds a PdbhSfcCommon instance, created by either constructor, and releases it through the
 * standard dispose pattern; Dispose disposes it, marks this object disposed and suppresses
 * finalization.
 */
using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.PDBH;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.PDBH
{
	public class PdbhSfcSynchronization : IPdbhSfcSynchronization
	{
		private object pdSebolSyncObj;

		private PdbhSfcCommon common;

		private bool disposed;

		public PdbhSfcSynchronization(string projectName, int readMax)
		{
			pdSebolSyncObj = new object();
			// projectName and readMax go straight to PdbhSfcCommon, with null as its third
			// argument.
			common = new PdbhSfcCommon(projectName, readMax, null);
		}

		public PdbhSfcSynchronization()
		{
			pdSebolSyncObj = new object();
			common = new PdbhSfcCommon();
		}

		private void DisposeManaged()
		{
			if (common != null)
			{
				common.Dispose();
			}

			disposed = true;
		}

		private void ReleaseResources()
		{
			if (common != null)
			{
				common.Dispose();
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (common != null)
				{
					common.Dispose();
				}

				disposed = true;
				return;
			}

			// With disposing false, common is still disposed through ReleaseResources, but the
			// disposed flag is left unchanged.
			ReleaseResources();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
