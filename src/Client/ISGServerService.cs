/*
 * Typed record store in which each call names the record by its type parameter T. AddRecord's
 * argument defaults to null, because T is constrained to a class.
 */
using System;
using UnityEngine;
using RENNOTIA.Foundation;

namespace RENNOTIA.Client
{
	public interface ISGServerService : IDisposable, ISGLogging, ISGMonoBehaviourService
	{
		T AddRecord<T>(T record = default(T)) where T : class, ISGRecord;

		bool HasRecord<T>() where T : class, ISGRecord;

		T GetRecord<T>() where T : class, ISGRecord;

		object RemoveRecord<T>() where T : class, ISGRecord;

		void ResetRecord<T>() where T : class, ISGRecord;
	}
}
