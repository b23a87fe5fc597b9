/*
 * Wraps native functions linked into the app as __Internal. They cover an offer wall, an
 * interstitial ad, a points balance and online parameter lookups. Each public static method calls
 * its native counterpart unless running in the Windows or macOS editor. There, actions do nothing
 * and queries return fixed placeholder values, so game code can call these methods without
 * platform checks.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class KMYouMi : MonoBehaviour
{
	//导入YouMiWall sdk功能性头文件-init
	[DllImport ("__Internal")]
	private static extern void _initYouMiWall();
	
	//导入YouMiWall sdk功能性头文件-show
	[DllImport ("__Internal")]
	private static extern void _showYouMiWall();
	
	//导入YouMiSpot sdk功能性头文件-request SpotADs
	[DllImport ("__Internal")]
	private static extern void _requestSpotADs();
	
	//导入YouMiSpot sdk功能性头文件-show Spot
	[DllImport ("__Internal")]
	private static extern void _showSpot();
	
	//导入YouMiPoints sdk功能性头文件-积分管理器(查询积分信息)
	[DllImport ("__Internal")]
	private static extern int _pointsRemained();
	
	//导入YouMiPoints sdk功能性头文件-积分管理器(积分增减)
	[DllImport ("__Internal")]
	private static extern int _pointsClear();
	
	//导入onLineConfig sdk功能性头文件-在线参数管理器
	[DllImport ("__Internal")]
	private static extern string _onLineParameWithKey(string onlinekey);

	// Current run platform
	protected static bool isEditorPlatform {
		get {
			// Only these two editor platforms count; every other runtime takes the native path.
			return Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor;
		}
	}
	
    //初始化超级推荐墙
	public static void InitYouMiWall() {
		//    ios初始化
		if( !isEditorPlatform ) {
			_initYouMiWall();
		}
	}
	
	//展示全屏的推荐墙
	public static void ShowYouMiWall() {
		if( !isEditorPlatform ) {
			//    ios展示推荐墙
			_showYouMiWall();
		}
	}
	
	//预加载开屏的全尺寸插屏广告
	public static void RequestSpotADs() {
		if( !isEditorPlatform ) {
			//    ios预加载开屏的全尺寸插屏广告
			_requestSpotADs();
		}
	}
	
	//展示已预加载的开屏插屏广告
	public static void ShowSpot() {
		if( !isEditorPlatform ) {
			//    ios展示已预加载的开屏插屏广告
			_showSpot();
		}
	}

    //查询积分
	public static int PointsRemained() {
		if( !isEditorPlatform ) {
			//    ios查询积分
			return _pointsRemained();
		}
		// Editor fallback reports a zero balance.
		return 0;
	}
	
	//获取在线参数
	public static string Onlineparame( string onlinekey ) {
		if( !isEditorPlatform ) {
			//    ios获取在线参数
			return _onLineParameWithKey(onlinekey);
		}
		// Editor fallback returns the literal text NULL, not a null reference, so callers can
		// format it directly.
		return "NULL";
	}

	//清空积分
	public static void PointsClear() {
		if( !isEditorPlatform ) {
			//    ios清空积分
			_pointsClear();
		}
	}
}
