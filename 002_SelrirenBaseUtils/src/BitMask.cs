using System;

namespace Selriren.Base.Utils {
	/// <summary>
	/// Битовая маска
	/// </summary>
	public class BitMask {
		private readonly int iLen;
		private long lMask;

		/// <summary>
		/// Получить значение битов битовой маски
		/// </summary>
		/// <param name="mask">Битовая маска</param>
		/// <param name="val">Значение, по которому выполняется операция И</param>
		/// <returns>Результат операции И выполненный над битовой маской и над значением</returns>
		public static int GetValue(int mask, int val) {
			// Returns the bits set in both; for example mask 0b1101 and val 0b0110 give 0b0100.
			return (mask & val);
		}

		/// <summary>
		/// Получить значение битов битовой маски
		/// </summary>
		/// <param name="mask">Битовая маска</param>
		/// <param name="val">Значение, по которому выполняется операция И</param>
		/// <returns>Результат операции И выполненный над битовой маской и над значением</returns>
		public static long GetValue(long mask, long val) {
			return (mask & val);
		}		

		/// <summary>
		/// Установить значение битовой маске
		/// </summary>
		/// <param name="mask">Битовая маска</param>
		/// <param name="val">Устанавливаемое значение</param>
		public static void SetValue(ref int mask, int val) {
			// Only sets bits; bits already on stay on, so this cannot clear any.
			mask |= val;
		}

		/// <summary>
		/// Установить значение битовой маске
		/// </summary>
		/// <param name="mask">Битовая маска</param>
		/// <param name="val">Устанавливаемое значение</param>
		public static void SetValue(ref long mask, long val) {
			mask |= val;
		}

		/// <summary>
		/// Сбросить значение у битовой маски
		/// </summary>
		/// <param name="mask">Битовая маска</param>
		/// <param name="val">Устанавливаемое значений</param>
		public static void UnsetValue(ref int mask, int val) {
			// Clears exactly the bits of val; for example mask 0b1111 with val 0b0101 gives
			// 0b1010.
			mask &= ~val;
		}

		/// <summary>
		/// Сбросить значение у битовой маски
		/// </summary>
		/// <param name="mask">Битовая маска</param>
		/// <param name="val">Устанавливаемое значений</param>
		public static void UnsetValue(ref long mask, long val) {
			mask &= ~val;
		}

		/// <summary>
		/// Получить состояние позиции бита
		/// </summary>
		/// <param name="mask">Битовая маска</param>
		/// <param name="pos">Позиция бита</param>
		public static bool GetBit(int mask, int pos) {
			// The int shift uses only the low 5 bits of pos, so pos 32 tests bit 0 and a negative
			// pos also wraps.
			return GetValue(mask, 1 << pos) != 0;
		}

		/// <summary>
		/// Получить состояние позиции бита
		/// </summary>
		/// <param name="mask">Битовая маска</param>
		/// <param name="pos">Позиция бита</param>
		public static bool GetBit(long mask, int pos) {
			// 1L is needed; an int 1 would wrap positions 32 to 63 onto bits 0 to 31. The long
			// shift uses the low 6 bits of pos.
			return GetValue(mask, 1L << pos) != 0;
		}

		/// <summary>
		/// Установить состояние битовой маске в определенной позиции
		/// </summary>
		/// <param name="mask">Битовая маска</param>
		/// <param name="pos">Позиция бита</param>
		/// <param name="set">Значение, устанавливаемое в битовой маске</param>
		public static void SetBit(ref int mask, int pos, bool set) {
			if (set) {
				SetValue(ref mask, 1 << pos);
			} else {
				UnsetValue(ref mask, 1 << pos);
			}
		}

		/// <summary>
		/// Установить состояние битовой маске в определенной позиции
		/// </summary>
		/// <param name="mask">Битовая маска</param>
		/// <param name="pos">Позиция бита</param>
		/// <param name="set">Значение, устанавливаемое в битовой маске</param>
		public static void SetBit(ref long mask, int pos, bool set) {
			if (set) {
				SetValue(ref mask, 1L << pos);
			} else {
				UnsetValue(ref mask, 1L << pos);
			}
		}

		/// <summary>
		/// Установить состояние битовой маске в определенной позиции
		/// </summary>
		/// <param name="mask">Битовая маска</param>
		/// <param name="pos">Позиция бита</param>
		/// <param name="set">Значение, устанавливаемое в битовой маске</param>
		public static void SetBit(ref byte mask, int pos, bool set) {
			// Works on an int copy; positions 8 to 31 are dropped by the cast back to byte.
			int lMask = mask;
			SetBit(ref lMask, pos, set);
			mask = (byte)lMask;
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="mask">Битовая маска</param>
		/// <param name="len">Длина</param>
		public BitMask(long mask, int len) {
			// Length is limited to 1 to 64 bits, the width of the long store.
			if (!(1 <= len && len <= 64))
				throw new ArgumentOutOfRangeException("len", len, "len must be [1..64]");
			// A negative mask has bit 63 set, allowed only when len is 64.
			if (!(mask >= 0 || len >= 64))
				throw new ArithmeticException("Signed mask specified without use of sign bit");
			// For len 4, (1L << 4) - 1 is 0b1111, so any bit above bit 3 is rejected. len 64 is
			// skipped because 1L << 64 would equal 1L.
			if (len < 64 && (mask & ~((1L << len) - 1L)) != 0)
				throw new ArgumentException("Bits outside len must be 0", "mask");
			lMask = mask;
			iLen = len;
		}

		/// <summary>
		/// Количество бит битовой маски
		/// </summary>
		public int Count { get { return iLen; } }
		/// <summary>
		/// Доступ к определенной позиции бита
		/// </summary>
		/// <param name="i">позиция бита</param>
		/// <returns>Значение, установленное позицию</returns>
		public bool this[int i] {
			get {
				if (!(0 <= i && i < iLen))
					throw new ArgumentOutOfRangeException("Index must be [1..Count]");
				return GetBit(lMask, i);
			}
			set {
				if (!(0 <= i && i < iLen))
					throw new ArgumentOutOfRangeException("Index must be [1..Count]");
				// The setter cannot put a bit outside len, so the constructor's rule still holds.
				SetBit(ref lMask, i, value);
			}
		}

		/// <summary>
		/// Неявное преобразование битовой маски в значение типа int
		/// </summary>
		/// <param name="mask">Битовая маска</param>
		/// <returns>Значение битовой маски</returns>
		public static implicit operator int(BitMask mask) { return (int)mask.lMask; }		
		/// <summary>
		/// Неявное преобразование битовой маски в значение типа long
		/// </summary>
		/// <param name="mask">Битовая маска</param>
		/// <returns>Значение битовой маски</returns>
		public static implicit operator long(BitMask mask) { return mask.lMask; }
	}
}
