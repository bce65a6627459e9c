/*
 * Builds and parses a binary configuration blob. The blob starts with an "LGIO" tag and a UInt16
 * header size. The header holds a "KEYs" section (a UInt16 length, then text lines of catalog keys
 * and node IDs), an "INFO" section (its size 10, then heartbeat, sync period and baud rate) and a
 * "cDCF" tag with an Int32 DCF length. The raw DCF bytes follow the header. MakeConfigData builds
 * this from a project and its DCF file into m_CfgData. ExtractDCF reads such a blob, fills
 * m_KeyNodeIDs and m_CommPar, and writes the trailing DCF bytes to the project's DCF path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Ixxat.BrickInterop.CanOpen;

namespace norlatia.IOWindowItems
{
	/// <summary>
	/// Summary description for LGIOCFG.
	/// </summary>
	public class LGIOCFG
	{
		/// <summary>
		/// The largest DCF file size MakeConfigData accepts, 65023 bytes.
		/// </summary>
		const int DCF_SIZE_LIMIT = 0xFDFF;

		
		// Member variables
		private byte[] m_CfgData = null;
		/// <summary>
		/// Set only by ExtractDCF through DecodeCFG, with the master entry first.
		/// </summary>
		private CatalogKeyToNodeId[] m_KeyNodeIDs = null;
		private ProjectInfoCommPar m_CommPar;
			
		#region Properties
		public CatalogKeyToNodeId[] p_KeyNodeIDs
		{
			get { return m_KeyNodeIDs; }
		}

		public byte[] p_CfgData
		{
			get { return m_CfgData; }
		}

		public ProjectInfoCommPar p_CommPar
		{
			get { return m_CommPar; }
		}

		#endregion

		#region constructor,destructor
		public LGIOCFG()
		{
		}

		#endregion

		#region Extract Routines - Extracting Config. from file
		/// <summary>
		/// Extract DCF from configuration data
		/// </summary>

		public void ExtractDCF(byte[] pCFG, norlatia.CoBrickWrappers.CoBrickNode.ProjectWrapper pProject)
		{
			// File.Create empties or creates the target before any parsing. If parsing throws, an
			// empty file is left at p_DCF_Path.
			FileStream DCFFile = System.IO.File.Create(pProject.p_DCF_Path);
			BinaryWriter DCFWriter = new BinaryWriter(DCFFile);
			MemoryStream CfgStream = new MemoryStream(pCFG);
			BinaryReader CfgReader = new BinaryReader(CfgStream);
			
			// Stored before parsing, so p_CfgData holds the input even when decoding fails.
			m_CfgData = pCFG;

			try
			{
				// Tag and header size need not decode
				CfgReader.ReadUInt32();
				// This skips the 4-byte "LGIO" tag and the 2-byte header size written by
				// MakeConfigData.
				CfgReader.ReadInt16();

				// Decode key and Node ID data
				CfgReader.ReadUInt32();
				// After the "KEYs" tag comes the 16-bit length of the key and node-ID text.
				UInt16 Size = CfgReader.ReadUInt16();
				DecodeCFG(CfgReader.ReadBytes(Size));

				// Decode Project Configuration Data
				CfgReader.ReadUInt32();
				// The "INFO" tag and its size are skipped. The three values that follow take 4, 4
				// and 2 bytes, in the order MakeConfigData writes them.
				CfgReader.ReadUInt16();
				m_CommPar.dwHeartbeatInterval = CfgReader.ReadUInt32();
				m_CommPar.dwSyncPeriod = CfgReader.ReadUInt32();
				m_CommPar.wBaudrate = CfgReader.ReadUInt16();

				// DCF tag and size
				CfgReader.ReadUInt32();
				// The "cDCF" tag and its Int32 length are read and ignored. The DCF is taken as
				// everything to the end of the blob.
				CfgReader.ReadUInt32();
			}
			catch(Exception err)
			{
				DCFWriter.Close();
				CfgReader.Close();
				throw err;
			}

			// DCF decoding..
			try
			{
				while(true)
				{
					// Bytes are copied one at a time until ReadByte throws EndOfStreamException,
					// which marks the normal end.
					DCFWriter.Write(CfgReader.ReadByte());
				}
			}
			catch(EndOfStreamException)
			{
			}
			finally
			{
				DCFWriter.Close();
				CfgReader.Close();
			}
		}

		private void DecodeCFG(byte[] pCfgHeader)
		{
			MemoryStream CfgHeaderStream = new MemoryStream(pCfgHeader);
			StreamReader CfgHeaderReader = new StreamReader(CfgHeaderStream);
			ArrayList Keys = new ArrayList();

			try
			{
				// Number of keys
				string[] Num = CfgHeaderReader.ReadLine().Split(':');
				// The first line has the form "NUM:n", where n is the number of key lines.
				int NumKeys = int.Parse(Num[1]);
				for(int i=0; i<NumKeys; i++)
				{
					string[] Key = CfgHeaderReader.ReadLine().Split(':');
					int NumIDs = int.Parse(Key[1]);
					for(int j=0; j<NumIDs; j++)
					{
						// Each key line is "key:count:id1:id2...". For example, "K:2:3:5" yields
						// two entries for key K, with node IDs 3 and 5.
						uint NodeID = uint.Parse(Key[j+2]);
						CatalogKeyToNodeId CKey = new CatalogKeyToNodeId();
						CKey.bstrDeviceCatalogKey = Key[0];
						CKey.dwNodeID = NodeID;
						Keys.Add(CKey);
					}
				}
			}
			finally
			{
				CfgHeaderReader.Close();
			}

			// add master node ID..
			CatalogKeyToNodeId MasterKey = new CatalogKeyToNodeId();
			MasterKey.bstrDeviceCatalogKey = norlatia.Misc.NORLATIAConfig.p_MasterName;
			MasterKey.dwNodeID = 127;
			// The master entry is not read from the data. It is always inserted at position 0 with
			// node ID 127.
			Keys.Insert(0, MasterKey);
			m_KeyNodeIDs = (CatalogKeyToNodeId[])Keys.ToArray(typeof(CatalogKeyToNodeId));
		}

		#endregion

		#region MakeConfigData - making project configuration data corresponding to CFG Spec

		/// <summary>
		/// make keyandnode ID data
		/// </summary>
		private byte[] EncodeKeyAndNodeID(norlatia.CoBrickWrappers.CoBrickNode.ProjectWrapper pProject)
		{
			// Node IDs are grouped by catalog key. Hashtable enumeration order is not defined, so
			// the key lines are not written in child order.
			Hashtable Keys = new Hashtable();
			ArrayList Children = new ArrayList();

			Children.AddRange(pProject.p_Children);
			foreach(norlatia.CoBrickWrappers.CoBrickNode.NodeWrapper wNode in Children)
			{
				if(Keys.ContainsKey(wNode.pEDS.bstrDeviceCatalogKey))
				{
					ArrayList IDs = Keys[wNode.pEDS.bstrDeviceCatalogKey] as ArrayList;
					IDs.Add(wNode.p_NodeID);
					
				}
				else
				{
					ArrayList IDs = new ArrayList();
					IDs.Add(wNode.p_NodeID);
					Keys.Add(wNode.pEDS.bstrDeviceCatalogKey, IDs);
				}
			}

			MemoryStream KeyAndID = new MemoryStream();
			// StreamWriter's default UTF-8 encoding is read back by the default StreamReader in
			// DecodeCFG.
			StreamWriter Writer = new StreamWriter(KeyAndID);
			
			try
			{
				Writer.WriteLine(string.Format("NUM:{0}", Keys.Count));

				foreach(DictionaryEntry Entry in Keys)
				{
					StringBuilder Line = new StringBuilder();
					Line.Append(Entry.Key as String);

					ArrayList IDs = Entry.Value as ArrayList;

					Line.Append(":" + IDs.Count.ToString());
					foreach(object ID in IDs)
					{
						Line.Append(":" + ID.ToString());
					}
					Writer.WriteLine(Line);
				}
			}
			finally
			{
				Writer.Close();
			}

			// MemoryStream.ToArray still works after the writer has closed the stream, and closing
			// it has flushed the text.
			return KeyAndID.ToArray();
		}

		/// <summary>
		/// Make Configuration binary data corresponding to Config. spec from Project.
		/// </summary>
		public void MakeConfigData(norlatia.CoBrickWrappers.CoBrickNode.ProjectWrapper pProject)
		{
			FileStream DCFStream = null;
			FileInfo DCFInfo = new FileInfo(pProject.p_DCF_Path);

			// Check validity of DCF file
			if(DCFInfo.Exists == false)
				throw new ApplicationException(Misc.StringTbl.NET_CFG_NO_DCF);

			// The limit applies to the DCF file on disk. It is checked before anything is opened.
			if(DCFInfo.Length > DCF_SIZE_LIMIT)
				throw new ApplicationException(Misc.StringTbl.NET_CFG_DCF_TOOLARGE);

			DCFStream = DCFInfo.OpenRead();

			MemoryStream CFGStream = new MemoryStream();
			MemoryStream HeaderStream = new MemoryStream();

			BinaryWriter CFGWriter = new BinaryWriter(CFGStream);
			BinaryWriter HeaderWriter = new BinaryWriter(HeaderStream);

			// Make the Header - KEYs + KeyandNodeID + INFO
			try
			{
				// Write KEYs
				HeaderWriter.Write((byte)'K');
				HeaderWriter.Write((byte)'E');
				HeaderWriter.Write((byte)'Y');
				HeaderWriter.Write((byte)'s');

				byte[] KeyAndID = EncodeKeyAndNodeID(pProject);
				// Key and NodeID size
				HeaderWriter.Write((UInt16)KeyAndID.Length);
				// Key and NodeID data
				HeaderWriter.Write(KeyAndID);
				

				// Write USER INFOrmation
				HeaderWriter.Write((byte)'I');
				HeaderWriter.Write((byte)'N');
				HeaderWriter.Write((byte)'F');
				HeaderWriter.Write((byte)'O');

				// 1. size of EncodingData..
				HeaderWriter.Write((UInt16)10);

				ProjectInfoCommPar pCommPar = pProject.p_CommPar;

				HeaderWriter.Write(pCommPar.dwHeartbeatInterval);
				HeaderWriter.Write(pCommPar.dwSyncPeriod);
				HeaderWriter.Write(pCommPar.wBaudrate);

				BinaryReader DCFReader = new BinaryReader(DCFStream);
				HeaderWriter.Write((byte)'c');
				HeaderWriter.Write((byte)'D');
				HeaderWriter.Write((byte)'C');
				HeaderWriter.Write((byte)'F');

				// DCF size here..
				HeaderWriter.Write((int)DCFStream.Length);

				// Make CFG Stream - Header + DCF
				CFGWriter.Write((byte)'L');
				CFGWriter.Write((byte)'G');
				CFGWriter.Write((byte)'I');
				CFGWriter.Write((byte)'O');

				// HEader size..
				CFGWriter.Write((UInt16)HeaderStream.Length);
				// write Header
				CFGWriter.Write(HeaderStream.ToArray());

				// write DCF
				CFGWriter.Write(DCFReader.ReadBytes((int)DCFReader.BaseStream.Length));	
			}
			finally
			{
				CFGWriter.Close();
				HeaderWriter.Close();
				DCFStream.Close();
			}
		
			// Write datas..
			m_CfgData = CFGStream.ToArray();

		}

		#endregion
	}
}
