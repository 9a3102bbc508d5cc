/*
 * Represents a map address as a GeoPoint plus a free-text note, convertible to and from a small
 * XML document. The document has an address root, a location element with longitude and latitude
 * attributes, and a note element. Equality and hashing use only the location, so addresses with
 * different notes compare equal.
 */
using System;
using System.Xml;

namespace Selriren.Base.Interfaces.Map 
{
	[Serializable]
	public class Address 
	{
		public readonly GeoPoint Location;
		public readonly string Note;
		public static readonly Address Empty;

		public Address(GeoPoint location, string note) 
		{		
			Location = location;	
			Note = note;
		}

		/// <summary>
		/// Any parse failure, such as a missing element or attribute or a bad number, yields an
		/// empty location and an empty note instead of throwing.
		/// </summary>
		public Address(string xml) 
		{
			try 
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);
				XmlElement root = (XmlElement)doc.GetElementsByTagName("address")[0];
				XmlElement location = (XmlElement)root.GetElementsByTagName("location")[0];
				XmlElement note = (XmlElement)root.GetElementsByTagName("note")[0];

				// Double.Parse uses the current culture, matching the ToString calls in Xml on the
				// same machine.
				double longitude = Double.Parse(location.Attributes["longitude"].Value);
				double latitude = Double.Parse(location.Attributes["latitude"].Value);

				Location = GeoPoint.CreateGeo(longitude, latitude);
				Note = note.InnerText;
			}
			catch (Exception)
			{
				Location = GeoPoint.Empty;
				Note = string.Empty;
			}
		}

		#region Public fields & properties

		public bool IsEmpty { get { return Location.IsEmpty; } }

		public string Xml 
		{
			get 
			{
				XmlDocument doc = new XmlDocument();
				XmlElement root = doc.CreateElement("address");

				XmlElement location = doc.CreateElement("location");
				XmlAttribute attlocLongitude = doc.CreateAttribute("longitude");
				// X is written as longitude and Y as latitude, the order CreateGeo receives when
				// the XML is read back.
				attlocLongitude.Value = Location.X.ToString();
				XmlAttribute attlocLatitude = doc.CreateAttribute("latitude");
				attlocLatitude.Value = Location.Y.ToString();
				location.Attributes.Append(attlocLongitude);
				location.Attributes.Append(attlocLatitude);

				XmlElement note = doc.CreateElement("note");
				note.InnerText = Note;

				root.AppendChild(location);
				root.AppendChild(note);
				doc.AppendChild(root);

				return doc.InnerXml;
			}
		}

		#endregion
		
		#region Public overriden methods


		public override string ToString () 
		{
			return Note;
		}

		#endregion

		#region Static members

		static Address() 
		{
			Empty = new Address (GeoPoint.Empty, string.Empty);
		}

		#endregion

		#region operators & overrides

		public override int GetHashCode() 
		{
			return Location != null ? Location.GetHashCode() : 0;
		}

		public override bool Equals(object obj) 
		{
			if (obj is Address)
			{
				Address adr = (Address)obj;
				return Location == adr.Location;
			}
			else
				return false;
		}

		/// <summary>
		/// object.Equals handles null operands, so two null addresses are equal and a single null
		/// is not.
		/// </summary>
		public static bool operator == (Address address1, Address address2) 
		{			
			return Equals (address1, address2);
		}

		public static bool operator != (Address address1, Address address2) 
		{
			return !Equals (address1, address2);
		}

		#endregion
	}
}
