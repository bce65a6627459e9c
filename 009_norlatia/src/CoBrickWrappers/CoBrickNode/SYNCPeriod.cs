/*
 * Rescales or sets the SYNC period of the project's slave nodes. GlobalSYNC_Change walks every
 * child and computes a proposed period from the ratio of the new project period to the old one. It
 * checks each proposal against the child's 1006h constraint and collects the proposals. Only after
 * that loop does it write the proposals to the nodes and store the new project period.
 * SetSlaveSyncPeriod sets one slave directly and accepts only zero or a value not below the
 * project period.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Resources;

using Ixxat.BrickInterop.CanOpen;
using norlatia.CoBrickWrappers.Misc;
using norlatia.Misc;

using static norlatia.CoBrickWrappers.ConfigGUI.NodeLevel.MasterSettingGUI.NMTSettingPanel;

namespace norlatia.CoBrickWrappers.CoBrickNode
{
	/// <summary>
	/// SYNCPeriod の概要の説明です。
	/// </summary>
	public class SYNCPeriod
	{
		#region class SlaveAndSyncAssoc
		/// <summary>
		/// スレーブと，ObjDIct1006(Comunication Cycle Period)との対応
		/// </summary>
		public class SlaveAndSyncAssoc
		{
			/// <summary>
			/// Pairs a node with the period that the apply loop stores into its p_SyncPeriod.
			/// </summary>
			public NodeWrapper 			m_Node;
			public uint 				m_NewVal;

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="pNode">ノード</param>
			/// <param name="pNewVal">Object 1006h</param>
			public SlaveAndSyncAssoc(NodeWrapper pNode, uint pNewVal)
			{
				m_Node		= pNode;
				m_NewVal	= pNewVal;
			}
		}
		#endregion

		#region MemberVariable
			private ProjectWrapper m_Project;
		#endregion

		//コンストラクタ
		public SYNCPeriod(ProjectWrapper pProject)
		{
			m_Project = pProject;
		}

		/// <summary>
		/// PJのSync周期を更新した結果、チェックを行い問題のあるオブジェクトリストを作る。
		/// </summary>
		/// <param name="pNewVal">新しいSync周期</param>
		/// <returns>問題のリスト</returns>
		public GlobalSettingResult GlobalSYNC_Change(uint pNewVal)
		{
			// The factor is the new period divided by the old one.
			decimal		newSyncPeriod	= pNewVal;
			ProjectInfoSync projInfo;

			projInfo.dwMinCycletime			= 0;
			projInfo.dwSyncPeriod			= m_Project.p_CommPar.dwSyncPeriod;
			decimal nr						= projInfo.dwSyncPeriod;//nrはDecimalで，Coboと比較するすることにより細かな精度になる．
			// When the old project period is 0, the factor is fixed at 1.1 instead of dividing by
			// zero.
			decimal factor					= nr != 0 ? newSyncPeriod / nr : 1.1M;

			List<SlaveAndSyncAssoc>			toChangeList = new List<SlaveAndSyncAssoc>();

			List<NodeWrapper>				failedList = new List<NodeWrapper>();
			List<NodeWrapper>				OKList = new List<NodeWrapper>();
			

			// A throw anywhere in this loop leaves every node and the project unchanged, because
			// nothing is written until the following loop.
			foreach (NodeWrapper child in m_Project.p_Children)
			{
				CANObjectWrapper obj = child.GetCANObject(0x1006,0x00);

				// Children without SYNC, or without 1006h/00, appear in neither result list.
				if(child.p_HasSync && obj.IsValid)	//CoboにてSync重たい周期を持っており，OD1006があるスレーブなら処理
				{
					decimal scp				= child.p_SyncPeriod.dwSyncPeriod;
					if (pNewVal == 0)	//ユーザがSyncを切った場合．
					{
						Constraint	cnstr = obj.GetConstraint();
						
						// Turning SYNC off requires every qualifying slave's 1006h constraint to
						// accept 0. The first slave that does not accept it aborts the whole
						// change.
						if ( !cnstr.IsAcceptable(pNewVal))	//R/Wである必要があり，定数の場合はサポートしない．
						{
							throw new ApplicationException(string.Format(norlatia.Misc.StringTbl.MT_SYNC_SLAVE_ZERO_NOT_ALLOWED, child.p_NodeID));
						}

						toChangeList.Add(new SlaveAndSyncAssoc(child, 0));//Cobo変更要請対象を選定（ここでは，要請を0）
						OKList.Add(child);
						continue;
					}
					
					//どのスレーブも多分SyncPeriodを持っているから，Cobo上みていないだけで。が，たまに持っていない場合がある。
					if(scp != 0)	//アプリ側のMasterSetTingsViewでは，Factorは10種類から選ばれるようになっているため，neverhappen.
					{
						// scp is non-zero here. Slaves whose own period is 0 get no proposal and
						// appear in neither list. When the old project period was 0, the new
						// project period replaces the slave's own period as the base.
						scp = nr != 0 ? scp : newSyncPeriod;//Cobo上無い場合，マスタの時間を使う
						decimal proposed = scp * factor;

						// Example: old period 10 and new period 5 give a factor of 0.5. A slave
						// period of 25 then gives 12.5, which rounds up to 13, and 13000 is tested
						// against the constraint.
						proposed = decimal.Ceiling(proposed);
						Constraint	cnstr = obj.GetConstraint();
						bool	acceptable = false;
						
						// A proposal whose microsecond value exceeds the 32-bit range is rejected
						// before the uint cast.
						if (proposed * 1000 > 0xffffffff)	//～ms→μs変換チェック
						{
							acceptable = false;
						}
						else
						{
							acceptable = cnstr.IsAcceptable((uint)(proposed * 1000));
						}
						
						if( !acceptable ) //target boardの提案を釣り合えるか
						{
							// A rejected proposal aborts the change when the period grows or stays
							// equal. When the period shrinks, the slave is given the constraint
							// minimum instead, converted back and rounded up (for example 20000
							// becomes 20). That slave is reported as failed.
							if (factor >= 1)	//マスタの時間の伸びに対応しない限り，絶対やっちゃだめ。
							{
								throw new ApplicationException(string.Format(norlatia.Misc.StringTbl.MT_SYNC_SLAVE_ERROR, child.p_NodeID));
							}
							toChangeList.Add(new SlaveAndSyncAssoc(child, (uint)decimal.Ceiling((decimal)cnstr.MinInSigned64/1000)));//最小値を(GUI上のms単位に変換して)提案する。
							failedList.Add(child);
						}
						else
						{
							OKList.Add(child);
							toChangeList.Add(new SlaveAndSyncAssoc(child, (uint)proposed));//Cobo変更要請対象を選定
						}
					}
				}
			}//	foreach(PJの子供)
			
			
			// Each DeviceInfoSyncCAN is read, edited and assigned back as a whole. A COMException
			// on assignment adds the node to failedList, so a node can end up in both OKList and
			// failedList.
			foreach (SlaveAndSyncAssoc change in toChangeList)
			{
				DeviceInfoSyncCAN dev = change.m_Node.p_SyncPeriod;
				dev.dwSyncPeriod	= change.m_NewVal;	//change.m_NewValに値はセット済

				try
				{
					change.m_Node.p_SyncPeriod = dev;	//change.m_NewValに値はセットされているからOK
				}
				catch(System.Runtime.InteropServices.COMException)
				{
					failedList.Add(change.m_Node);
				}
			}

			projInfo.dwSyncPeriod	= pNewVal;//GUIで設定した変更を行う
			// The project is updated even when some slaves failed, and dwMinCycletime is written
			// as 0.
			m_Project.p_SyncPar	 	= projInfo;//CoBo値を変更

			return new GlobalSettingResult(failedList, OKList);
		}

		/// <summary>
		/// Slave個別の処理
		/// </summary>
		/// <param name="pNode">ノード</param>
		/// <param name="pNewVal">新規割り当て値</param>
		public void SetSlaveSyncPeriod(NodeWrapper pNode, uint pNewVal)
		{
			ProjectInfoSync projInfo;
			projInfo.dwMinCycletime	= 0;
			// The base period comes from p_CommPar, the same source that GlobalSYNC_Change reads.
			projInfo.dwSyncPeriod	= m_Project.p_CommPar.dwSyncPeriod;

			// Any non-zero period is refused while project SYNC is off; zero is still allowed.
			if(projInfo.dwSyncPeriod == 0 && pNewVal !=0)
			{
				throw new ApplicationException(norlatia.Misc.StringTbl.OBLIST_SLAVE_G_SYNC_OFF);
			}

			// Example: with a project period of 10, the values 20 and 0 are stored, while 5
			// throws.
			if ( pNewVal >= projInfo.dwSyncPeriod || pNewVal ==0)
			{
				DeviceInfoSyncCAN devInfo = pNode.p_SyncPeriod;
				devInfo.dwSyncPeriod = pNewVal;
				pNode.p_SyncPeriod = devInfo;
				
				devInfo = pNode.p_SyncPeriod;
			}
			else
			{
				throw new ApplicationException(norlatia.Misc.StringTbl.OBLIST_SLAVE_SYNC_TOO_SMALL);
			}
		}
	} //クラスの終わり

}
