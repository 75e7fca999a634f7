namespace TelteVio.Properties {
	
	
	/// <summary>
	///   一个强类型的资源类，用于查找本地化的字符串等。
	/// </summary>
	// 此类是由 StronglyTypedResourceBuilder
	// 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
	// 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
	// (以 /str 作为命令选项)，或重新生成 VS 项目。
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources {
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources() {
		}
		
		/// <summary>
		///   返回此类使用的缓存的 ResourceManager 实例。
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager Manager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TelteVio.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		///   使用此强类型资源类，为所有资源查找
		///   重写当前线程的 CurrentUICulture 属性。
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap01() {
			object obj = Manager.GetObject("ikon_log", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap02() {
			object obj = Manager.GetObject("setting", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap03() {
			object obj = Manager.GetObject("exit", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap04() {
			object obj = Manager.GetObject("vista-541255", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap05() {
			object obj = Manager.GetObject("redo", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap06() {
			object obj = Manager.GetObject("笔一", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap07() {
			object obj = Manager.GetObject("102-1020771_16148", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap08() {
			object obj = Manager.GetObject("loop", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap09() {
			object obj = Manager.GetObject("bg3", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap10() {
			object obj = Manager.GetObject("ghost1", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap11() {
			object obj = Manager.GetObject("ghost2", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap12() {
			object obj = Manager.GetObject("ghost3", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap13() {
			object obj = Manager.GetObject("ghost4", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap14() {
			object obj = Manager.GetObject("ghost5", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap15() {
			object obj = Manager.GetObject("ghost", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap16() {
			object obj = Manager.GetObject("删除7", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap17() {
			object obj = Manager.GetObject("删除2", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap18() {
			object obj = Manager.GetObject("bc", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap19() {
			object obj = Manager.GetObject("explode", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap20() {
			object obj = Manager.GetObject("f3", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap21() {
			object obj = Manager.GetObject("til2", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap22() {
			object obj = Manager.GetObject("karakterTura", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap23() {
			object obj = Manager.GetObject("info", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap24() {
			object obj = Manager.GetObject("i_support", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap25() {
			object obj = Manager.GetObject("pause", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap26() {
			object obj = Manager.GetObject("png-u57u25k15", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap27() {
			object obj = Manager.GetObject("max2", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap28() {
			object obj = Manager.GetObject("min2", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap29() {
			object obj = Manager.GetObject("max1", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap30() {
			object obj = Manager.GetObject("q_border", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap31() {
			object obj = Manager.GetObject("返回3", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap32() {
			object obj = Manager.GetObject("三", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap33() {
			object obj = Manager.GetObject("信息", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap34() {
			object obj = Manager.GetObject("i", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap35() {
			object obj = Manager.GetObject("文件10", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap36() {
			object obj = Manager.GetObject("眼睛12", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap37() {
			object obj = Manager.GetObject("多", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap38() {
			object obj = Manager.GetObject("电子文件", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap39() {
			object obj = Manager.GetObject("lock_close", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap40() {
			object obj = Manager.GetObject("lock_open", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap41() {
			object obj = Manager.GetObject("Lock_Free", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap42() {
			object obj = Manager.GetObject("infoz", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap43() {
			object obj = Manager.GetObject("文件", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap44() {
			object obj = Manager.GetObject("文件夹", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap45() {
			object obj = Manager.GetObject("号", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap46() {
			object obj = Manager.GetObject("选择", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ExamInfo {
			get {
				object obj = Manager.GetObject("ExamInfo", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap47() {
			object obj = Manager.GetObject("广告", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap48() {
			object obj = Manager.GetObject("引导", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap49() {
			object obj = Manager.GetObject("考试人员名单", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmapSubmit() {
			object obj = Manager.GetObject("提交试卷", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap51() {
			object obj = Manager.GetObject("用户设置", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
		
		internal static System.Drawing.Bitmap ResourceBitmap52() {
			object obj = Manager.GetObject("输出日志", resourceCulture);
			return ((System.Drawing.Bitmap)(obj));
		}
	}
}
