/*
 * Tracks four identity values for one node, each with a default value, a current value and two
 * flags. Init fills the defaults from the node's own objects 1000h/00 and 1018h/01–03. AfterUpload
 * overwrites the current values from the master's entries at the node's sub-index. SetDCF writes
 * the values back to those same master entries. Entry i of every array pairs with master index
 * 1F84h + i, so entries 0 to 3 map to 1F84h to 1F87h.
 */
using System;
using System.Windows.Forms;


using norlatia.CoBrickWrappers.Misc;

namespace norlatia.CoBrickWrappers.CoBrickNode
{
	/// <summary>
	/// IDENTITY を管理する為のクラス
	/// </summary>
	public class Identity
	{
		#region MEMBER VARIABLE

		/// <summary>
		/// Node whose objects Init reads; its node ID, cast to a byte, is the master sub-index used
		/// by AfterUpload and SetDCF.
		/// </summary>
		private NodeWrapper		m_Node;

		//vendorIDなど
		public bool[]			m_CheckIdentity			= new bool[4];
		/// <summary>
		/// Only Init sets m_HasIdentity, true when the default is non-zero, and for entries 1 to 3
		/// it decides whether SetDCF writes anything at all. m_CheckIdentity chooses between
		/// writing the current value and writing zero.
		/// </summary>
		public bool[]			m_HasIdentity			= new bool[4];
	
		/// <summary>
		/// プロパティに設定されていたデフォルト値
		/// </summary>
		public uint[]			m_DefaultIdentity		= new uint[4];	
		
		/// <summary>
		/// エディタ上で設定された値
		/// </summary>
		public uint[]			m_CurrentIdentity		= new uint[4];

		#endregion		

		#region new, dtor

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="pNode">ノード</param>
		public Identity(NodeWrapper pNode)
		{
			m_Node = pNode;
		}

		/// <summary>
		/// このアイデンティティのクローンを作る
		/// </summary>
		/// <param name="pNode">新しいノード</param>
		/// <returns>クローン</returns>
		public Identity Clone(NodeWrapper pNode)
		{
			// CopyTo copies the element values into the clone's own arrays, so later edits to
			// either object do not reach the other.
			Identity	ret = new Identity(pNode);	

			this.m_CheckIdentity.CopyTo(ret.m_CheckIdentity, 0);
			this.m_HasIdentity.CopyTo(ret.m_HasIdentity, 0);
			this.m_DefaultIdentity.CopyTo(ret.m_DefaultIdentity, 0);
			this.m_CurrentIdentity.CopyTo(ret.m_CurrentIdentity, 0);
			
			return	ret;
		}

		#endregion

		#region public method
		/// <summary>
		/// 初期化処理
		/// </summary>
		public void Init()
		{
			//0番目（vendor-ID）はデフォルトもエディタ上で使う値も同じ
			CANObjectWrapper	candObj;
			candObj	= m_Node.GetCANObject(0x1000, 0x00);
			
			// If the object is missing, entry 0 keeps its previous values, which are zero and
			// false on a fresh instance.
			if(candObj.IsValid)
			{
				m_CurrentIdentity[0] = m_DefaultIdentity[0] = (uint)candObj.p_DefaultObjValueUINT;
				// Both flags start true only for a non-zero default. For example, a default of 0
				// leaves the entry absent and unchecked, and SetDCF then writes 0 for it.
				m_CheckIdentity[0]	= m_HasIdentity[0]		= m_DefaultIdentity[0] != 0;
			}

			byte	subIdx;

			// Sub-indices 1 to 3 of 1018h map directly onto array entries 1 to 3. An invalid
			// object leaves that entry unchanged.
			for(subIdx = 1; subIdx < 4; subIdx++)
			{
				candObj	= m_Node.GetCANObject(0x1018, subIdx);
				if(candObj.IsValid)
				{
					m_CurrentIdentity[subIdx] = m_DefaultIdentity[subIdx] = (uint)candObj.p_DefaultObjValueUINT;
					m_CheckIdentity[subIdx] = m_HasIdentity[subIdx] = m_DefaultIdentity[subIdx] != 0x00000000;
				}
			}
		}

		/// <summary>
		/// 出力済みのdcfの中身を反映させる。
		/// エディタが出力するdcfの中身は信用するのが一番手っ取り早いし、確実な方法
		/// ※dcf出力モジュールが書いているので、通信プロファイル上正しい内容で出力されている
		/// dcf内の2000番台→1000番台に読み替える情報があまり過去検討されていないのでこのまま。
		/// </summary>
		/// <param name="pMaster">マスタ</param>
		public void AfterUpload(MasterNodeWrapper pMaster)
		{
			CANObjectWrapper	candObj;
		
			for(byte idx = 0; idx <= 3; idx++)
			{
				// For example, node 5 with idx 2 reads master object 1F86h, sub-index 5.
				candObj	= pMaster.GetCANObject((ushort)(0x1f84 + idx), (byte)m_Node.p_NodeID);
				
				if(candObj.IsValid)
				{
					m_CurrentIdentity[idx]	= (uint)candObj.p_ObjValui;
					// Only the current value and its check flag change here. m_HasIdentity keeps
					// what Init set, so an entry that was absent at Init is still skipped by
					// SetDCF.
					m_CheckIdentity[idx] = m_CurrentIdentity[idx] != 0;
				}
			}
		}
		
		/// <summary>
		/// マスターのオブジェクトリストにセットする
		/// </summary>
		/// <param name="pMaster">マスタ</param>
		public void SetDCF(MasterNodeWrapper pMaster)
		{
			Ixxat.BrickInterop.CanOpen.ObjectIndex	objIndex;
			// The sub-index stays the node ID for all four writes; only the main index changes in
			// the loop below.
			objIndex.dwSubIndex	= (byte)m_Node.p_NodeID;
			objIndex.dwMainIndex = 0x1f84;

			//1000h = 0,VendorIDはDS302の例外ケースで32Bitのデータフィールドの
			//上位にデータがある。
			if(m_HasIdentity[0] && m_CheckIdentity[0])
			{
				// Entry 0 is written in every case, as zero when it is absent or unchecked.
				// Entries 1 to 3 are treated differently.
				pMaster.p_ComObj.SetObjectValui(objIndex, m_CurrentIdentity[0]);
			}
			else
			{
				pMaster.p_ComObj.SetObjectValui(objIndex, 0x00);
			}

			for(byte idx = 1; idx <= 3; idx++)
			{
				// Entries that were absent at Init are not written, so the master keeps whatever
				// value it already holds at that index.
				if(m_HasIdentity[idx])
				{
					objIndex.dwMainIndex	= (ushort)(0x1f84 + idx);
					if(m_CheckIdentity[idx])
					{
						// The current value, as edited or uploaded, is written for entries 1 to 3.
						pMaster.p_ComObj.SetObjectValui(objIndex, m_CurrentIdentity[idx]);
					}
					else
					{
						// An entry that is present but unchecked is written as zero rather than
						// skipped.
						pMaster.p_ComObj.SetObjectValui(objIndex, 0x00000000);
					}
				}
			}
		}
		#endregion
	}
}
