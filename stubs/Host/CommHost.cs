// CommHost: stands in for the editor side that hosts a communication driver part. It creates the
// part's DriverProperty, creates driver 1 on the native stand-in
// <repo>/stubs/native/bin/<NAME>.w32 (NAME = the namespace's last segment, upper case), presets
// properties from key=value arguments and @files, and shows one tab per settings group that
// NewGUI answers. OK saves every page (UpdateData(true)); a page answering non-zero keeps the
// dialog open. After OK it prints every property set, preset or touched by a page, and every
// summary, as key=value lines; Cancel prints nothing. --auto presses OK once the window shows and
// closes any message box a page opens (its title, text and buttons go to stderr).
// address=<model>,<address> arguments are the addresses in use that a page asking for them
// (NeedObtainAddressName) is handed, as node "PLC1"; after OK they are printed back as address= lines.
// extdir=<dir> keeps the project's ext-file data (tag or variable files) between runs: <dir>/<model>.bin.
// groups=<group>[,<group>...] shows only those groups' pages (the device pages share dev,address).
// nodedeleted=<model> tells the driver that the node of that model was deleted (NodeDeleted)
// instead of showing the window, as the editor does when a node goes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;

namespace Host
{
	static class CommHost
	{
		static readonly string[] Groups={"guiportsio","guiportlan","guiportusb","guiportgmu",
			"guimachinesio","guimachinelan","guimachineusb","guimachinegmu",
			"guibitdevice","guiworddevice","guidsystemdevice"};
		// Each summary key and the groups whose page summarises it, for the base DriverProperty,
		// which answers none itself.
		static readonly string[][] Summaries={
			new[]{"[sio,summary]","guiportsio"},new[]{"[lan,summary]","guiportlan"},
			new[]{"[gmu,summary]","guiportgmu"},new[]{"[usb,summary]","guiportusb"},
			new[]{"[node,summary]","guimachinesio","guimachinelan","guimachineusb","guimachinegmu"},
			new[]{"[driver,summary]"}};
		const uint ID=1;
		static string[] Only;

		public static int Run(Assembly asm,string[] args)
		{
			Type t=Program.Types(asm).FirstOrDefault(x=>x.IsSubclassOf(typeof(DriverProperty))&&!x.IsAbstract);
			if(t==null&&asm.GetName().Name==typeof(DriverProperty).Assembly.GetName().Name)t=typeof(DriverProperty);
			if(t==null)
			{
				Console.Error.WriteLine("no DriverProperty in "+asm.GetName().Name);
				return 2;
			}
			string name=t.Namespace.Substring(t.Namespace.LastIndexOf('.')+1).ToUpperInvariant();
			string repo=Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"..","..","..",".."));
			string lib=Path.Combine(repo,"stubs","native","bin",name+"u32.dll");
			DriverProperty dp=(DriverProperty)Activator.CreateInstance(t);
			if(dp.CreateDriver(ID,lib)!=0)
			{
				Console.Error.WriteLine("CreateDriver failed: "+lib);
				return 1;
			}
			Console.WriteLine("name="+dp[ID,"name"]);
			Console.WriteLine("makername="+dp[ID,"makername"]);
			KeyLog log=Tap.Wrap(ID);

			bool auto=false;
			string extdir=null;
			string deleted=null;
			var lines=new List<string>();
			foreach(string a in args)
			{
				if(a=="--auto")auto=true;
				else if(a.StartsWith("extdir="))extdir=a.Substring(7);
				else if(a.StartsWith("groups="))Only=a.Substring(7).Split(',');
				else if(a.StartsWith("nodedeleted="))deleted=a.Substring(12);
				else if(a.StartsWith("@"))lines.AddRange(File.ReadAllLines(a.Substring(1)));
				else lines.Add(a);
			}
			var addrs=new List<AddressInformation>();
			foreach(string l in lines.Where(l=>l.Trim().Length>0))
			{
				if(l.StartsWith("address=")&&l.IndexOf(',')>0)
				{
					addrs.Add(new AddressInformation(ushort.Parse(l.Substring(8,l.IndexOf(',')-8)),l.Substring(l.IndexOf(',')+1)));
					continue;
				}
				int eq=l.IndexOf('=');
				if(eq<=0)
				{
					Console.Error.WriteLine("not key=value: "+l);
					return 2;
				}
				dp[ID,l.Substring(0,eq)]=l.Substring(eq+1);
			}

			string model=(string)log.Inner["[node],model"];
			if(extdir!=null&&Directory.Exists(extdir))
				foreach(string f in Directory.GetFiles(extdir,"*.bin"))
					log.Inner.SetExtFileData(ushort.Parse(Path.GetFileNameWithoutExtension(f)),File.ReadAllBytes(f));
			int ret;
			if(deleted!=null)
			{
				if(auto)AutoClose(null);
				ret=(int)dp.NodeDeleted(ID,ushort.Parse(deleted));
			}
			else ret=Show(dp,auto,addrs.ToArray());
			if(ret==0)
			{
				foreach(string k in log.Keys.ToArray())
				{
					object v=log.Inner[k];
					if(v!=null)Console.WriteLine(k+"="+v);
				}
				// A negative model is a page's note to the editor (e.g. tag data changed); the node
				// keeps its model, as the editor does after taking the note.
				if(model!=null&&((string)log.Inner["[node],model"]??"").StartsWith("-"))log.Inner["[node],model"]=model;
				foreach(AddressInformation a in addrs)
					Console.WriteLine("address="+a.Model+","+a.Name);
				foreach(string[] s in Summaries)
					Console.WriteLine(s[0]+"="+Summary(dp,s));
			}
			for(int m=0;ret==0&&extdir!=null&&m<=255;m++)
			{
				byte[] d=log.Inner.GetExtFileData((ushort)m);
				string f=Path.Combine(Directory.CreateDirectory(extdir).FullName,m+".bin");
				if(d!=null&&d.Length>0)File.WriteAllBytes(f,d);
				else File.Delete(f);
			}
			dp.ReleaseDriver(ID);
			return ret;
		}

		/// <summary>
		/// The driver's summary; for a driver that keeps the base GetPropertySummary (which answers
		/// none), the summary of a fresh page of the first group that has one.
		/// </summary>
		static string Summary(DriverProperty dp,string[] s)
		{
			object o=dp[ID,s[0]];
			if(o!=null)return o.ToString();
			if(dp.GetType().GetMethod("GetPropertySummary").DeclaringType!=typeof(DriverProperty))return "";
			foreach(string g in s.Skip(1))
			{
				DriverControl c=dp.NewGUI(ID,g) as DriverControl;
				if(c!=null)return c.GetSummary();
			}
			return "";
		}

		/// <summary>
		/// Shows the settings window; 0 when OK saved every page.
		/// </summary>
		static int Show(DriverProperty dp,bool auto,AddressInformation[] addrs)
		{
			Form form=new Form{Text=dp[ID,"name"]+" - driver settings",StartPosition=FormStartPosition.CenterScreen};
			TabControl tabs=new TabControl{Location=new Point(8,8)};
			var pages=new List<DriverControl>();
			Size max=new Size(300,200);
			foreach(string g in Groups)
			{
				if(Only!=null&&Array.IndexOf(Only,g)<0)continue;
				DriverControl c=dp.NewGUI(ID,g) as DriverControl;
				if(c==null)continue;
				TabPage tp=new TabPage(g){AutoScroll=true};
				c.Location=new Point(0,0);
				tp.Controls.Add(c);
				tabs.TabPages.Add(tp);
				c.UpdateData(false);
				if(c.NeedObtainAddressName())c.NotifyUsingAddressName("PLC1",addrs);
				pages.Add(c);
				max=new Size(Math.Max(max.Width,c.Width),Math.Max(max.Height,c.Height));
			}
			tabs.Size=new Size(Math.Min(max.Width+16,900),Math.Min(max.Height+32,640));
			Button ok=new Button{Text="OK",Location=new Point(tabs.Right-168,tabs.Bottom+8)};
			Button cancel=new Button{Text="Cancel",DialogResult=DialogResult.Cancel,Location=new Point(tabs.Right-80,tabs.Bottom+8)};
			ok.Click+=(s,e)=>
			{
				for(int i=0;i<pages.Count;i++)
				{
					if(pages[i].UpdateData(true)!=0)
					{
						tabs.SelectedIndex=i;
						Console.Error.WriteLine("refused by "+pages[i].Group);
						return;
					}
				}
				form.DialogResult=DialogResult.OK;
			};
			form.Controls.AddRange(new Control[]{tabs,ok,cancel});
			form.AcceptButton=ok;
			form.CancelButton=cancel;
			form.ClientSize=new Size(tabs.Right+8,ok.Bottom+8);
			if(auto)
			{
				AutoClose(form);
				form.Shown+=(s,e)=>
				{
					ok.PerformClick();
					if(form.DialogResult!=DialogResult.OK)form.DialogResult=DialogResult.Abort;
				};
			}
			DialogResult r=form.ShowDialog();
			return r==DialogResult.OK?0:1;
		}

		/// <summary>
		/// Closes the message boxes a page or driver opens, so that nothing waits for a user.
		/// </summary>
		static void AutoClose(Form form)
		{
			Timer timer=new Timer{Interval=200};
			timer.Tick+=(s,e)=>
			{
				foreach(Form f in Application.OpenForms.Cast<Form>().Where(f=>f!=form).ToArray())
				{
					// Mono's message box draws its text itself: it is read from the box's own field
					FieldInfo text=f.GetType().GetField("msgbox_text",BindingFlags.NonPublic|BindingFlags.Instance);
					Console.Error.WriteLine("message: "+f.Text+" "+(text==null?"":text.GetValue(f)+" ")+string.Join(" ",f.Controls.Cast<Control>().Select(c=>c.Text)));
					f.Close();
				}
			};
			timer.Start();
		}
	}

	/// <summary>
	/// Reaches DriverProperty's table of drivers to put a KeyLog in front of a driver, so that
	/// every page and summary goes through it.
	/// </summary>
	class Tap:DriverProperty
	{
		public static KeyLog Wrap(uint id)
		{
			KeyLog log=new KeyLog((IDriverAPIs)m_htDriverAPIs[id]);
			m_htDriverAPIs[id]=log;
			return log;
		}
	}

	/// <summary>
	/// Passes every call to the driver and notes each property key read or written.
	/// </summary>
	class KeyLog:IDriverAPIs
	{
		public readonly IDriverAPIs Inner;
		public readonly List<string> Keys=new List<string>();
		readonly HashSet<string> seen=new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		public KeyLog(IDriverAPIs inner)
		{
			Inner=inner;
		}
		public object this[string key]
		{
			get { Note(key); return Inner[key]; }
			set { Note(key); Inner[key]=value; }
		}
		void Note(string key)
		{
			if(seen.Add(key))Keys.Add(key);
		}
		public uint CreateDriver(ModuleBuilder mod) { return Inner.CreateDriver(mod); }
		public uint ReleaseDriver() { return Inner.ReleaseDriver(); }
		public uint SetDeviceStringSize(ushort size) { return Inner.SetDeviceStringSize(size); }
		public uint InQuiry(string key) { return Inner.InQuiry(key); }
		public uint GetDefaultProperty(string key,ref string value) { return Inner.GetDefaultProperty(key,ref value); }
		public uint StringToDeviceItem(ushort model,string str,ref byte[] item,bool bit) { return Inner.StringToDeviceItem(model,str,ref item,bit); }
		public uint DeviceItemToString(ushort model,byte[] item,ref string str,bool bit) { return Inner.DeviceItemToString(model,item,ref str,bit); }
		public uint GetDefaultAddress(ushort model,byte group,ref byte[] item) { return Inner.GetDefaultAddress(model,group,ref item); }
		public bool IsSystemDeviceItem(byte[] item) { return Inner.IsSystemDeviceItem(item); }
		public uint SetExtFileData(ushort model,byte[] data) { return Inner.SetExtFileData(model,data); }
		public byte[] GetExtFileData(ushort model) { return Inner.GetExtFileData(model); }
	}
}
