// Host example: stands in for the editor that loads the driver parts, which is not part of this
// repository. Usage: Host.exe <part folder> [--auto] [key=value ...] [@file ...]
// It loads <part>/bin/Debug/<AssemblyName>.dll and drives the part: a communication driver
// (a DriverProperty subclass) through CommHost, an I/O driver (an IodManager) through IoHost.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Host
{
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			if(args.Length<1)
			{
				Console.Error.WriteLine("usage: Host.exe <part folder> [--auto] [key=value ...] [@file ...]");
				return 2;
			}
			string part=Path.GetFullPath(args[0]);
			string proj=Directory.GetFiles(part,"*.csproj").FirstOrDefault();
			if(proj==null)
			{
				Console.Error.WriteLine("no project in "+part);
				return 2;
			}
			string bin=Path.Combine(part,"bin","Debug");
			// The part's own dependencies are found beside it.
			AppDomain.CurrentDomain.AssemblyResolve+=(s,e)=>
			{
				string f=Path.Combine(bin,new AssemblyName(e.Name).Name+".dll");
				return File.Exists(f)?Assembly.LoadFrom(f):null;
			};
			Assembly asm=Assembly.LoadFrom(Path.Combine(bin,Path.GetFileNameWithoutExtension(proj)+".dll"));
			string[] rest=args.Skip(1).ToArray();
			Type io=Types(asm).FirstOrDefault(t=>t.Name=="IodManager"&&Derives(t,"BradeVel.IODriver.Library.IodManagerBase"));
			// A form a part shows and never disposes (008's variable-file editor) would be finalized
			// only at exit, after GDI+ has shut down, and its Dispose would kill the process: every
			// form seen open is disposed before the host returns.
			HashSet<Form> forms=new HashSet<Form>();
			using(Timer watch=new Timer{Interval=100})
			{
				watch.Tick+=(s,e)=>forms.UnionWith(Application.OpenForms.Cast<Form>());
				watch.Start();
				int rc=io!=null?IoHost.Run(asm,io,rest):CommHost.Run(asm,rest);
				foreach(Form f in forms)
					f.Dispose();
				return rc;
			}
		}

		/// <summary>
		/// The types of asm that load, even when some of them don't.
		/// </summary>
		public static Type[] Types(Assembly asm)
		{
			try
			{
				return asm.GetTypes();
			}
			catch(ReflectionTypeLoadException e)
			{
				return e.Types.Where(t=>t!=null).ToArray();
			}
		}

		static bool Derives(Type t,string baseName)
		{
			for(Type b=t.BaseType;b!=null;b=b.BaseType)
				if(b.FullName==baseName)return true;
			return false;
		}
	}
}
