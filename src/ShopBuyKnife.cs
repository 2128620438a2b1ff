using UnityEngine;
using UnityEngine.UI; // библиотека юай;

public class ShopBuyKnife : MonoBehaviour {

	public int pricePremium;
	public int price = 100;  // цен товара;

	public string tovarName = "knife"; // название товара;

	public Sprite buttonDisable; // серая картинка кнопки;
	public Sprite buttonGray; // серая картинка кнопки;

	void Start () {
		// The listener is added once here, while OnEnable only refreshes, so reopening the shop
		// never stacks click handlers.
		GetComponent<Button> (). onClick.AddListener (Click); // регистрируем событийнй слушатель;
		InitAll ();
	}

	/// <summary>
	/// Runs on every reopen because money and inventory may have changed elsewhere. On first
	/// activation it runs before Start, so InitAll runs twice.
	/// </summary>
	void OnEnable(){
		InitAll ();
	}

	/// <summary>
	/// The ownership checks come after the money check so they win: an owned item stays hidden even
	/// when the player can afford it.
	/// </summary>
	private void InitAll(){
		// если денег не хватает для покупки, то скрываем картинку кнопки
		if (price > CharParameters_Kostil.inst.Money ) {
			GetComponent<Image>().enabled = false;
		} else {
			GetComponent<Image> (). enabled = true;  // если денег хватает на покупку, то выводим обычную картинку;
		}      

		// отображение кнопок, если есть в инвентаре
		if (tovarName == "knife" && CharParameters_Kostil.inst.InventarKnife == 1) {
			GetComponent<Image> (). enabled = false;  // если есть нож, то, блокируем картинку под эти делом страницу;
			GetComponent<Button>().enabled = false;
		}
		if (tovarName == "gun" && CharParameters_Kostil.inst.InventarDEgal == 1) {
			GetComponent<Image> (). enabled = false;  // если есть пистолетик, то, блокируем картинку под эти делом страницу;
			GetComponent<Button>().enabled = false;
		}
		if (tovarName == "shotgun" && CharParameters_Kostil.inst.InventarShotgun == 1) {
			GetComponent<Image> (). enabled = false;  // если есть дробовое, то, блокируем картинку под эти делом страницу;
			GetComponent<Button>().enabled = false;
		}
		if (tovarName == "ak47" && CharParameters_Kostil.inst.InventarAk47 == 1) {
			GetComponent<Image> (). enabled = false;  // если есть автомат, то, блокируем картинку под эти делом страницу;
			GetComponent<Button>().enabled = false;
		}
		if (tovarName == "rpg" && CharParameters_Kostil.inst.InventarRPG == 1) {
			GetComponent<Image> (). enabled = false;  // если есть РПГ, то, блокируем картинку под эти делом страницу;
			GetComponent<Button>().enabled = false;
		}

		if (tovarName == "ammo_armor" && CharParameters_Kostil.inst.InventarArmor >= 100) {
			GetComponent<Image> (). enabled = false;  // если броня полная, то, блокируем кнопку покупки брони;
			GetComponent<Button>().enabled = false;
		}


	}

	/// <summary>
	/// Analytics is reported before any check, so every click counts, including ones that buy
	/// nothing or use an unknown tovarName.
	/// </summary>
	private void Click(){
		MediatorUnityAnalytics.BuyItem(tovarName);
		//  покупка ножа на монетки!!!
		if (tovarName == "knife" && CharParameters_Kostil.inst.Money >= price && CharParameters_Kostil.inst.InventarKnife == 0) {
			CharParameters_Kostil.inst.Money = CharParameters_Kostil.inst.Money - price;
			CharParameters_Kostil.inst.InventarKnife = 1;
			GetComponent<Image>().enabled = false;
			// Only the image is hidden here. A second click buys nothing because the owned flag is
			// checked first.
			SomeGetWapons();
		}
		//  покупка пистолетика на монетки!!!
		if (tovarName == "gun" && CharParameters_Kostil.inst.Money >= price && CharParameters_Kostil.inst.InventarDEgal == 0) {

			CharParameters_Kostil.inst.Money = CharParameters_Kostil.inst.Money - price;
			CharParameters_Kostil.inst.InventarDEgal = 1;
			GetComponent<Image>().enabled = false;
			SomeGetWapons();
		}
		//  покупка дробовика на монетки!!!
		if (tovarName == "shotgun" && CharParameters_Kostil.inst.Money >= price && CharParameters_Kostil.inst.InventarShotgun == 0) {

			CharParameters_Kostil.inst.Money = CharParameters_Kostil.inst.Money - price;
			CharParameters_Kostil.inst.InventarShotgun = 1;
			GetComponent<Image>().enabled = false;
			SomeGetWapons();
		}
		//  покупка автомата на монетки!!!
		if (tovarName == "ak47" && CharParameters_Kostil.inst.Money >= price && CharParameters_Kostil.inst.InventarAk47 == 0) {

			CharParameters_Kostil.inst.Money = CharParameters_Kostil.inst.Money - price;
			CharParameters_Kostil.inst.InventarAk47 = 1;
			GetComponent<Image>().enabled = false;
			SomeGetWapons();
		}		
		//  покупка РПГ на монетки!!!
		if (tovarName == "rpg" && CharParameters_Kostil.inst.Money >= price && CharParameters_Kostil.inst.InventarRPG == 0) {

			CharParameters_Kostil.inst.Money = CharParameters_Kostil.inst.Money - price;
			CharParameters_Kostil.inst.InventarRPG = 1;
			GetComponent<Image>().enabled = false;
			SomeGetWapons();
		}

		// Armor at 100 or more counts as full. Any lower value is refilled to exactly 100 for the
		// same price.
		if (tovarName == "ammo_armor" && CharParameters_Kostil.inst.Money >= price && CharParameters_Kostil.inst.InventarArmor < 100) {
			
			CharParameters_Kostil.inst.Money = CharParameters_Kostil.inst.Money - price;
			CharParameters_Kostil.inst.InventarArmor = 100;
			GetComponent<Image>().enabled = false;
		}

				// !!!!
				// ПАТРОНЫ  !!
				// !!!!

		//  покупка десяти патронов!!!
		if (tovarName == "ammo_gun_10" && CharParameters_Kostil.inst.Money >= price) {
			
			CharParameters_Kostil.inst.Money = CharParameters_Kostil.inst.Money - price;
			CharParameters_Kostil.inst.InventarPatronsPistol = CharParameters_Kostil.inst.InventarPatronsPistol + 10;
			// Consumables stay on sale, so InitAll re-hides the button once the remaining money is
			// below the price.
			InitAll();
		}

		//  покупка десяти патронов для двустволки!!!
		if (tovarName == "ammo_shotgun_10" && CharParameters_Kostil.inst.Money >= price) {
			
			CharParameters_Kostil.inst.Money = CharParameters_Kostil.inst.Money - price;
			CharParameters_Kostil.inst.InventarPatronsShotgun = CharParameters_Kostil.inst.InventarPatronsShotgun + 10;
			InitAll();
		}

		//  покупка десяти патронов для винтовки!!!
		if (tovarName == "ammo_ak47_10" && CharParameters_Kostil.inst.Money >= price) {
			
			CharParameters_Kostil.inst.Money = CharParameters_Kostil.inst.Money - price;
			CharParameters_Kostil.inst.InventarPatronsVintovka = CharParameters_Kostil.inst.InventarPatronsVintovka + 10;
			InitAll();
		}

		//  покупка ракеты для РПГ!!!
		if (tovarName == "ammo_rpg_rocket" && CharParameters_Kostil.inst.Money >= price) {
			
			CharParameters_Kostil.inst.Money = CharParameters_Kostil.inst.Money - price;
			CharParameters_Kostil.inst.InventarPatronsRockets = CharParameters_Kostil.inst.InventarPatronsRockets + 1;
			InitAll();
		}

		//  покупка Аптечки!!!
		if (tovarName == "aid"  && CharParameters_Kostil.inst.Money >= price) {
			
			CharParameters_Kostil.inst.Money = CharParameters_Kostil.inst.Money - price;
			CharParameters_Kostil.inst.InventarAids = CharParameters_Kostil.inst.InventarAids + 1;
			InitAll();
		}

		//  покупка Энергетика!!!
		if (tovarName == "energetic"  && CharParameters_Kostil.inst.Money >= price) {
			
			CharParameters_Kostil.inst.Money = CharParameters_Kostil.inst.Money - price;
			CharParameters_Kostil.inst.InventarEnergetics = CharParameters_Kostil.inst.InventarEnergetics + 1;
			InitAll();
		}



	}

	/// <summary>
	/// Needs an OnBuySomeWeapons in the scene. It is invoked after the inventory flag is set, so
	/// its listeners see the new weapon.
	/// </summary>
	void SomeGetWapons(){		
		OnBuySomeWeapons somew = GameObject.FindObjectOfType<OnBuySomeWeapons>();
		somew.unityActionBuySomeWeapon.Invoke();
	}




}
