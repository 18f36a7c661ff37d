// Stand-in for UnityEngine.WWWForm (Unity engine): form fields for a POST, sent as
// application/x-www-form-urlencoded, or multipart/form-data once binary data is added.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		private readonly List<string> m_Names = new List<string>();
		private readonly List<byte[]> m_Values = new List<byte[]>();
		private readonly List<string> m_FileNames = new List<string>();
		private readonly List<string> m_Types = new List<string>();
		private readonly byte[] m_Boundary;
		private bool m_Multipart;

		public WWWForm()
		{
			m_Boundary = Encoding.ASCII.GetBytes(Guid.NewGuid().ToString("N"));
		}

		/// <summary>
		/// Unity also has AddField overloads that take an int or a text encoding, which this stub
		/// lacks.
		/// </summary>
		public void AddField(string fieldName, string value)
		{
			m_Names.Add(fieldName);
			m_Values.Add(Encoding.UTF8.GetBytes(value ?? ""));
			m_FileNames.Add(null);
			m_Types.Add("text/plain; charset=\"utf-8\"");
		}

		/// Binary data makes the form multipart; a PNG is sent as image/png.
		public void AddBinaryData(string fieldName, byte[] contents)
		{
			m_Multipart = true;
			bool isPng = contents.Length > 8 && contents[0] == 0x89 && contents[1] == 0x50;
			m_Names.Add(fieldName);
			m_Values.Add(contents);
			m_FileNames.Add(fieldName + (isPng ? ".png" : ".dat"));
			m_Types.Add(isPng ? "image/png" : "application/octet-stream");
		}

		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				if (m_Multipart)
					h["Content-Type"] = "multipart/form-data; boundary=\"" + Encoding.ASCII.GetString(m_Boundary) + "\"";
				else
					h["Content-Type"] = "application/x-www-form-urlencoded";
				return h;
			}
		}

		public byte[] data
		{
			get
			{
				MemoryStream s = new MemoryStream();
				if (m_Multipart)
				{
					byte[] dd = Encoding.ASCII.GetBytes("--");
					byte[] crlf = Encoding.ASCII.GetBytes("\r\n");
					for (int i = 0; i < m_Names.Count; i++)
					{
						s.Write(crlf, 0, 2);
						s.Write(dd, 0, 2);
						s.Write(m_Boundary, 0, m_Boundary.Length);
						s.Write(crlf, 0, 2);
						StringBuilder head = new StringBuilder();
						head.Append("Content-Type: ").Append(m_Types[i]).Append("\r\n");
						head.Append("Content-disposition: form-data; name=\"").Append(m_Names[i]).Append('"');
						if (m_FileNames[i] != null)
							head.Append("; filename=\"").Append(m_FileNames[i]).Append('"');
						head.Append("\r\n\r\n");
						byte[] hb = Encoding.UTF8.GetBytes(head.ToString());
						s.Write(hb, 0, hb.Length);
						s.Write(m_Values[i], 0, m_Values[i].Length);
					}
					s.Write(crlf, 0, 2);
					s.Write(dd, 0, 2);
					s.Write(m_Boundary, 0, m_Boundary.Length);
					s.Write(dd, 0, 2);
					s.Write(crlf, 0, 2);
				}
				else
				{
					for (int i = 0; i < m_Names.Count; i++)
					{
						if (i > 0) s.WriteByte((byte)'&');
						byte[] n = Encoding.ASCII.GetBytes(WWW.EscapeURL(m_Names[i]));
						byte[] v = Encoding.ASCII.GetBytes(WWW.EscapeURL(Encoding.UTF8.GetString(m_Values[i])));
						s.Write(n, 0, n.Length);
						s.WriteByte((byte)'=');
						s.Write(v, 0, v.Length);
					}
				}
				return s.ToArray();
			}
		}
	}
}
