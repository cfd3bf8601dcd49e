/*
 * Drives a wheel of ten reward slots. The constructor binds one Item to each child item1..item10
 * under Icon_item and hides the slots. FillSprite fills every slot from a list of exactly ten
 * rewards, and each filled slot shows its icon, frame and count and gets a press tooltip. Rotate
 * spins the wheel transform to a 1-based slot. FindIndex turns a reward id into that slot number,
 * and OnRotateComplete is raised when the spin tween finishes.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class CasinoCompass
{
	/// <summary>
	/// One wheel slot. The frame sprite sits on the slot's own transform, and the icon and count
	/// label are its children.
	/// </summary>
	public class Item
	{
		private readonly UISprite _icon;

		private readonly UISprite _box;

		private readonly UILabel _cnt;

		private RewardListItem _data;

		private Transform _trans;

		public int ItemId { get; private set; }

		public Item(Transform trans)
		{
			this._trans = trans;
			GameObjectFinder gameObjectFinder = new GameObjectFinder(trans);
			this._box = trans.GetComponent<UISprite>();
			this._icon = gameObjectFinder.GetElement<UISprite>("Icon");
			this._cnt = gameObjectFinder.GetElement<UILabel>("Lbl_num");
			// Clicking the icon only logs the bound id, so Init must run first or _data is still
			// null.
			UIEventListener.Get(this._icon.gameObject).onClick = ClickIcon;
		}

		private void ClickIcon()
		{
			Log.ETag("casino", "the id is {0}", this._data.ItemId);
		}

		public void Init(RewardListItem item)
		{
			this._data = item;
			this.ItemId = item.ItemId;
			string itemIcon = ItemMgr.Instance.GetItemIcon(item.ItemId, item.ItemType);
			if (!string.IsNullOrEmpty(itemIcon))
			{
				this._icon.spriteName = itemIcon;
			}
			else
			{
				Log.ETag("casino", "cant found the icon id {0} type {1}", item.ItemId, item.ItemType);
			}
			string itemQuality = ItemMgr.Instance.GetItemQuality(item.ItemId, item.ItemType);
			if (!string.IsNullOrEmpty(itemQuality))
			{
				this._box.spriteName = itemQuality;
			}
			else
			{
				Log.ETag("casino", "cant found the box id {0} type {1}", item.ItemId, item.ItemType);
			}
			this._cnt.text = item.ItemCount.ToString();
			this._trans.SetActive(active: true);
			// Replaces the press handler on each Init, so a refilled slot does not stack handlers.
			// The tooltip reads the current ItemId when the press happens.
			UIEventListener.Get(this._trans.gameObject).onPress = delegate(GameObject go, bool state)
			{
				string text = string.Empty;
				// Ids above 70000 read the gem table with its "level" column. All other ids read
				// the bag table with "lv".
				if (this.ItemId > 70000)
				{
					text = string.Format("{0}\r\n{1}", string.Format(I18N.T(ConfigMgr.Instance.getValue(this.ItemId, "key_name", "item_gem")), ConfigMgr.Instance.getValue(this.ItemId, "level", "item_gem")), I18N.T(ConfigMgr.Instance.getValue(this.ItemId, "key_description", "item_gem")));
				}
				else
				{
					text = string.Format("{0}\r\n{1}", string.Format(I18N.T(ConfigMgr.Instance.getValue(this.ItemId, "key_name", "item_bag")), ConfigMgr.Instance.getValue(this.ItemId, "lv", "item_bag")), I18N.T(ConfigMgr.Instance.getValue(this.ItemId, "key_description", "item_bag")));
				}
				Vector2 screenPos = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
				// Shifts the tip inward from the slot: 105 to the right when x is negative, 110 to
				// the left otherwise. It is then raised by 35.
				screenPos.x = ((screenPos.x < 0f) ? (screenPos.x + 105f) : (screenPos.x - 110f));
				screenPos.y += 35f;
				// The press state is passed straight through, so the same call handles both press
				// and release.
				UIMgr.Instance.ExplainTips(text, state, screenPos, TipDirection.Bottom2Top, true, Vector2.zero, false);
			};
		}
	}

	private readonly Transform _trans;

	/// <summary>
	/// Fixed at ten slots. FillSprite and GetAngle both rely on this count.
	/// </summary>
	private readonly Item[] _items = new Item[10];

	public System.Action OnRotateComplete;

	public CasinoCompass(Transform trans)
	{
		this._trans = trans;
		GameObjectFinder gameObjectFinder = new GameObjectFinder(trans);
		for (int i = 0; i < this._items.Length; i++)
		{
			Transform transform = gameObjectFinder.GetChild($"Icon_item/item{i + 1}");
			this._items[i] = new Item(transform);
			transform.SetActive(active: false);
		}
	}

	public void Dispose()
	{
	}

	/// <summary>
	/// Returns false, and changes nothing, on a null list or on any count other than ten. Item i
	/// takes items[i].
	/// </summary>
	public bool FillSprite(List<RewardListItem> items)
	{
		bool result = false;
		if (items == null)
		{
			Log.ETag("casino", "items is null");
		}
		else if (items.Count != this._items.Length)
		{
			Log.ETag("casino", "the length is not match need {0} have {1}", this._items.Length, items.Count);
		}
		else
		{
			for (int i = 0; i < items.Count; i++)
			{
				RewardListItem item = items[i];
				this._items[i].Init(item);
			}
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Slots are 36 degrees wide. Slot t's centre is 36*(t-1)+18, and the wheel turns 360 minus
	/// that plus two or three full turns (Range with int bounds excludes 4), then the result is
	/// negated. Example: t=3 gives 90, then 270, then 990 or 1350, so the method returns -990 or
	/// -1350.
	/// </summary>
	private int GetAngle(int target)
	{
		if (target < 1)
		{
			target = 1;
		}
		if (target > 10)
		{
			target = 10;
		}
		int num = 36;
		int num2 = num / 2;
		int num3 = num * (target - 1) + num2;
		num3 = 360 - num3;
		num3 += UnityEngine.Random.Range(2, 4) * 360;
		return -num3;
	}

	public void Rotate(int target, float time)
	{
		int angle = GetAngle(target);
		// Resets to zero first, so every spin starts from the same pose and the target angle stays
		// absolute.
		this._trans.localRotation = Quaternion.identity;
		// FastBeyond360 keeps the extra full turns instead of taking the shortest path.
		Tweener tweener = this._trans.DOLocalRotate(new Vector3(0f, 0f, angle), time, RotateMode.FastBeyond360);
		tweener.SetEase(Ease.InOutCirc);
		tweener.OnComplete(TweenComplete);
	}

	/// <summary>
	/// Returns the 1-based slot number that Rotate expects, or -1 if no slot matches. Before
	/// FillSprite every ItemId is 0.
	/// </summary>
	public int FindIndex(int id)
	{
		int result = -1;
		for (int i = 0; i < this._items.Length; i++)
		{
			if (this._items[i].ItemId == id)
			{
				result = i + 1;
				break;
			}
		}
		return result;
	}

	private void TweenComplete()
	{
		if (this.OnRotateComplete != null)
		{
			this.OnRotateComplete();
		}
	}
}
