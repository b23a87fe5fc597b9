/*
 * Widens the configured UI elements for the selected device in a single pass. On the first
 * LateUpdate in which isInit is true, it rewrites each panel's clip width, each label's line width
 * and each sprite's x scale, then removes itself. FloatChangedWidth and IntChangedWidth apply the
 * same offset rule to float and int values, chosen by the device field; ipad leaves values
 * unchanged.
 */
using UnityEngine;

/// <summary>
/// 解决iPad、iPhone适配问题
/// 思路：固定左右间距，如果分辨率继续变大，会截去上下的一部分，同理如果分辨率缩小同样会截去上下部分
/// 具体步骤：
///		1、先设置Canvas_MenuCtrl（根节点）的scale(UIRoot)为0.6（0.6也是匹配960*640的效果）
///		2、固定UI（Panel）左右间距，即 大小：Width（1024->960）
///		3、固定UILabel、UIButton的间距，即LineWidth（1024->960）
///		4、固定UISlider的间距，即离边框的间距（1024->910）
///		5、iPhone分辨率，已经发布完毕的情况下，需修改此脚本，固定UIPanel的clipRange属性，使得此UIPanel的显示收缩到一个较小的范围
///		6、其他UI可以根据具体需求，参考上例
/// </summary>
public class FitToResolution : MonoBehaviour 
{
	// 需修改的Panel（UIPanel），例如：UltimateSkillPanel、SkillButtonPanel
	public UIPanel[] panels;
	// 需修改的label（UILabel）
	public UILabel[] labels;
    public UISprite[] sprites;
	
	/// <summary>
	/// LateUpdate does nothing until this is true.
	/// </summary>
	private bool isInit = false;
	public enum MobileDevice
	{
		ipad = 0,
		iphone = 1,
        iphone5 = 2,
	};
	protected MobileDevice device;
	
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void LateUpdate () 
    {
        if (!isInit)
        {
            return;
        }
        // 特殊的对象，可以根据具体情况进行配置
        Vector4 tempVector4 = new Vector4(0, 0, 0, 0);
        for (int i = 0; i < panels.Length; i++)
        {
            tempVector4 = panels[i].clipRange;
            // Only z of clipRange changes; x, y and w are written back as they were read.
            tempVector4.z = FloatChangedWidth(tempVector4.z);
            panels[i].clipRange = tempVector4;
        }
        for (int i = 0; i < labels.Length; i++)
        {
            labels[i].lineWidth = IntChangedWidth(labels[i].lineWidth);
        }
        Vector3 tempVector3 = Vector3.zero;
        for (int i = 0; i < sprites.Length; i++)
        {
            tempVector3 = sprites[i].transform.localScale;
            tempVector3.x = FloatChangedWidth(tempVector3.x);
            sprites[i].transform.localScale = tempVector3;
        }
		// Destroying the component makes the adjustment run once, since a second pass would add
		// the offset again.
		Destroy (this);
	}

	/// <summary>
	/// Adds 128 on iphone and 332 on iphone5; for example, 900 becomes 1152 - (1024 - 900) = 1028
	/// on iphone.
	/// </summary>
	private float FloatChangedWidth(float value)
	{
		if (device == MobileDevice.iphone)
		{
			value = 1152 - (1024 - value);
		}
        else if (device == MobileDevice.iphone5)
        {
            value = 1356 - (1024 - value);
        }
		return value;
	}
	
	private int IntChangedWidth(int value)
	{
		if (device == MobileDevice.iphone)
		{
			value = 1152 - (1024 - value);
		}
        else if (device == MobileDevice.iphone5)
        {
            value = 1356 - (1024 - value);
        }
		return value;
	}
}
