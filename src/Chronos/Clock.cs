/*
 * Declares the shared enums, delegate signatures and interfaces for time control; nothing here
 * holds state or logic, and implementers supply the Start, Update, FixedUpdate and
 * AdjustProperties calls.
 */
using UnityEngine;

namespace Chronos
{
	public enum AreaClockMode { Instant, PointToEdge, DistanceFromEntry }
	public enum TimeState { Accelerated, Normal, Slowed, Paused, Reversed }
	public enum TimelineMode {Local, Global}
	public enum Severity { Ignore, Warn, Error }
	public enum ClockBlend {Multiplicative, Additive}

	public delegate void ForwardAction();
	public delegate void BackwardAction();
	public delegate T ForwardFunc<T>();
	public delegate void BackwardFunc<T>(T transfer);

	public interface IComponentTimeline
	{
		#region Methods

		void Start();
		void Update();
		void FixedUpdate();
		void AdjustProperties();

		#endregion
	}

	/// <summary>
	/// Adds typed access to the Unity component that a timeline wraps; T must derive from
	/// Component.
	/// </summary>
	public interface IComponentTimeline<T> : IComponentTimeline where T : UnityEngine.Component
	{
		#region Properties

		T component { get; }

		#endregion
	}

	public interface IRecorder
	{
		#region Methods

		void Reset();
		int EstimateMemoryUsage();

		#endregion
	}
}
