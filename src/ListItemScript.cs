/*
 * Draws one shop row: icon, name, level, benefit and price texts, and its enabled state.
 * ListItemController calls InitItem once when the row is created, UpdateItem after each purchase
 * or refresh, and EnableItem or DisableItem to set whether the row is active.
 */
using UnityEngine;

public class ListItemScript : MonoBehaviour {
	
	public PackedSprite icon;	
	internal SpriteText iconName;
	
	public SpriteText levelID;
	public SpriteText benefitVal;
	public SpriteText priceVal;
	
	UIListItem listItem;
	// Use this for initialization
	void Awake () {
	// Awake runs when the row is instantiated, so these references exist before InitItem is
	// called; the name text is the SpriteText found under the icon.
	listItem = GetComponent<UIListItem>();	
	iconName = icon.gameObject.GetComponentInChildren<SpriteText>();
	}
	
	internal void InitItem(int _iconID,string _iconName,int _levelID,string _benefitVal,string _priceVal,ListItemController.ITEM_TYPE _type)
	{
		iconName.Text = _iconName;
		// The icon animation is chosen by row index, so the icon's animations must follow the same
		// order as the item tables.
		icon.PlayAnim(_iconID);
		
		levelID.Text = "LV " + _levelID.ToString();
		// The switch below replaces this '/sec' text for all four item types, and only NONE keeps
		// it. Strain and bucket-size benefits show no suffix, and money per hour shows '/hr'.
		benefitVal.Text = "$ " +GamePlayGUIController.instance.FormatValue(_benefitVal)+ "/sec" ;
		priceVal.Text = GamePlayGUIController.instance.FormatValue(_priceVal,true);
		
		
		switch(_type)
		{
			case(ListItemController.ITEM_TYPE.STRAIN):
				benefitVal.Text = "$ " +GamePlayGUIController.instance.FormatValue(_benefitVal);
				break;
				
			case(ListItemController.ITEM_TYPE.EQUIPMENT):
				benefitVal.Text = "$ " +GamePlayGUIController.instance.FormatValue(_benefitVal) + "/sec";
				break;
				
			case(ListItemController.ITEM_TYPE.INVEST_BUCKET_SIZE):
				benefitVal.Text = "$ " +GamePlayGUIController.instance.FormatValue(_benefitVal);
				break;
				
			case(ListItemController.ITEM_TYPE.INVEST_MONEY_PER_HOUR):
				benefitVal.Text = "$ " +GamePlayGUIController.instance.FormatValue(_benefitVal) + "/hr";
				break;
		}
	}
	
	internal void UpdateItem(int _level,string _benefitVal,string _priceVal,ListItemController.ITEM_TYPE _type)
	{
		levelID.Text = "LV " + _level.ToString();
		benefitVal.Text = "$ " + GamePlayGUIController.instance.FormatValue(_benefitVal) + "/sec";
		priceVal.Text = GamePlayGUIController.instance.FormatValue(_priceVal.ToString(),true);
		
		switch(_type)
		{
			case(ListItemController.ITEM_TYPE.STRAIN):
				benefitVal.Text = "$ " +GamePlayGUIController.instance.FormatValue(_benefitVal);
				break;
				
			case(ListItemController.ITEM_TYPE.EQUIPMENT):
				benefitVal.Text = "$ " +GamePlayGUIController.instance.FormatValue(_benefitVal) + "/sec";
				break;
				
			case(ListItemController.ITEM_TYPE.INVEST_BUCKET_SIZE):
				benefitVal.Text = "$ " +GamePlayGUIController.instance.FormatValue(_benefitVal);
				break;
				
			case(ListItemController.ITEM_TYPE.INVEST_MONEY_PER_HOUR):
				benefitVal.Text = "$ " +GamePlayGUIController.instance.FormatValue(_benefitVal) + "/hr";
				break;
		}
	}
	
	/// <summary>
	/// Changes only the level label; the benefit and price text keep their last values.
	/// </summary>
	internal void UpdateItem(int _level)
	{
		levelID.Text = "LV" + _level.ToString();
	}
	
	internal void DisableItem()
	{
		listItem.SetControlState(UIButton.CONTROL_STATE.DISABLED);
	}
	
	internal void EnableItem()
	{
		listItem.SetControlState(UIButton.CONTROL_STATE.NORMAL);
	}
}
