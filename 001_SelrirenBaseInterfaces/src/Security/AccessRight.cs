using System;

namespace Selriren.Base.Interfaces.Security
{
	/// <summary>
	/// Describes a single access right.
	/// </summary>
	[Serializable]
	public struct AccessRight
	{
		/// <summary>
		/// The mask is stored exactly as given; nothing here checks that it holds a single bit or
		/// that names are unique.
		/// </summary>
		private readonly int mask;
		private readonly string name;

		/// <summary>
		/// Creates a new instance of <see cref="AccessRight"/>.
		/// </summary>
		/// <param name="mask"><see cref="Mask"/> property.</param>
		/// <param name="name"><see cref="Name"/> property.</param>
		public AccessRight(int mask, string name)
		{
			this.mask = mask;
			this.name = name;
		}
		
		/// <summary>
		/// Gets a bit mask that represents this <see cref="AccessRight"/>.
		/// </summary>
		public int Mask
		{
			get { return mask; }
		}

		/// <summary>
		/// Gets a name of this <see cref="AccessRight"/>.
		/// </summary>
		public string Name
		{
			get { return name; }
		}

	}
}
