/*
 * Extends the device service with a read-only advertising identifier.
 */
using System;

namespace RENNOTIA.Client.QHS
{
	public interface IQHSDeviceService : IDisposable, ISGDeviceService, ISGLogging, ISGService
	{
		string DeviceAdvertisingIdentifier { get; }

	}
}
