using System.Reflection;
using System.Runtime.InteropServices;

// 有关程序集的常规信息通过下列特性集控制。
[assembly: AssemblyTitle("closeLCD")]
[assembly: AssemblyDescription("一键关闭屏幕")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("closeLCD")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// 将 ComVisible 设置为 false 使此程序集中的类型对 COM 组件不可见。
[assembly: ComVisible(false)]

// 版本号与配置文件中的 version 一致。
[assembly: AssemblyVersion("2.0.0.0")]
[assembly: AssemblyFileVersion("2.0.0.0")]
