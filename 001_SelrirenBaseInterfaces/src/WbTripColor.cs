namespace Selriren.Base.Interfaces
{
	/// <summary>
	/// Numbers are explicit, and None is set apart at 100; existing values must not change.
	/// </summary>
	public enum TripKindEnum
	{
		Park = 1,
		StopWork = 2,
		Dinner = 3,
		Empty = 4,
		Short = 5,
		Full = 6,
		Fuelling = 7,
		Reserve = 8,
		Ordered = 9,
		Idle = 10,
		IdleByRepair = 11,
		Repair = 12,
		NoTrip = 13,
		Normal = 14,
		Absent = 15,
		Off = 16,
		ReserveNoVehicle = 17,
		OfforVorD = 18,
		Shift = 19,
		Long = 20,
		Special = 21,
		ChangeRoute = 22,
		Switch = 23,
		None = 100
	}

	/// <summary>
	/// Bit flags, combined per trip or trip point; Normal is zero, so it cannot be tested with
	/// HasFlag.
	/// </summary>
	[System.Flags]
	public enum WbTripStatusEnum
	{
		/// <summary>
		/// Обычный рейс
		/// </summary>
		Normal = 0x000,
		/// <summary>
		/// Закрытый рейс
		/// </summary>
		Closed = 0x001,
		/// <summary>
		/// Отменившийся рейс
		/// </summary>
		Canceled = 0x002,
		/// <summary>
		/// Нерегулярный рейс
		/// </summary>
		NonRegular = 0x008,
		// Бег по маршруту
		TripRun = 0x0010,
		// Без расписания
		WithoutSchedule = 0x0020,
		// Сокращение
		ShortChanging = 0x0040,
		/// <summary>
		/// Перевод на выключение рейса
		/// </summary>
		SwitchOff = 0x0080,
		/// <summary>
		/// Перевод в стоянку
		/// </summary>
		Stopping = 0x0100,
		// Регулярный рейс
		Regular = 0x0200,
		// отсрочка
		Out = 0x0400,
		// Выполнен (рейс или пункт) WbTripPoints[i].StatusFlags
		Executed = 0x1000,	
		/// <summary>
		/// отменен
		/// </summary>
		NotExecuted = 0x2000,
		// Отклонение от графика
		Reject = 0x4000,
		// внеграфиковый
		OutGraphic = 0x8000,
		/// <summary>
		/// Выгоняет/выгон (старый стиль)
		/// </summary>
		Gain = 0x010000,
		/// <summary>
		/// Опаздывает/опоздал (старый стиль)
		/// </summary>
		Late = 0x020000,
		/// <summary>
		/// по другой причине
		/// </summary>
		OtherReason = 0x40000,
		/// <summary>
		/// по метеоусловиям
		/// </summary>
		WeatherCondition = 0x80000,
		/// <summary>
		/// из за плоха работы диспетчера
		/// </summary>
		Traffic = 0x100000,
		/// <summary>
		/// больше из за праздника
		/// </summary>
		Celelebation = 0x200000,
		/// <summary>
		/// по причине ДТП
		/// </summary>
		Crash = 0x400000,
		/// <summary>
		/// по причине недостачи
		/// </summary>
		DeficiencyInSupply = 0x800000,
		/// <summary>
		/// по причине задержки в движении
		/// </summary>
		MovingDelay = 0x1000000,
		/// <summary>
		/// по причине вины перевозчика
		/// </summary>
		HaulerGuilty = 0x2000000,
		/// <summary>
		/// контрол рейса по времени
		/// </summary>
		TripTime = 0x4000000,
		/// <summary>
		/// по причине вины третьих лиц
		/// </summary>
		ThirdPartyGuilty = 0x8000000,
		/// <summary>
		/// флаги которые пересчитываются
		/// </summary>
		ReCalc = 0x10000000,
		/// <summary>
		/// для калькуляции
		/// </summary>
		Calculation = 0x20000000,
		/// <summary>
		/// по причине вины ... НАСДУ
		/// </summary>
		NASDUGuilty = 0x40000000,
		/// <summary>
		/// Shares no bit with the other members, although it is declared last.
		/// </summary>
		Inspection = 0x04
		
	}
}
