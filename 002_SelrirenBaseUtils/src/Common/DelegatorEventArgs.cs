using System;

namespace Selriren.Base.Utils.Common {
	/// <summary>
	/// Обработчик событий объекта делегирования
	/// </summary>
	/// <typeparam name="T">Тип делегирования</typeparam>
	public delegate void DelegatorEventHandler<T>(object sender, DelegatorEventArgs<T> e);

	/// <summary>
	/// Класс с данными о произошедших действиях при делегировании
	/// </summary>
	/// <typeparam name="T">Тип делегирования</typeparam>
	public class DelegatorEventArgs<T> : EventArgs {
		/// <summary>
		/// The delegator that raised the event, so one handler can serve many delegators.
		/// </summary>
		private readonly Delegator<T> delegator;

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="delegator">Данные массива делегирования</param>
		public DelegatorEventArgs(Delegator<T> delegator) {
			this.delegator = delegator;
		}

		/// <summary>
		/// Данные массива делегирования
		/// </summary>
		public Delegator<T> Delegator { get { return delegator; } }
	}
}
