/*
 * Runs a store panel that sells medic, air strike and rocket packs for coins. Every balance lives
 * in PlayerPrefs under total_coins, medic_pack_count, air_strike_count and rocket_count. Start
 * seeds any missing keys and checks for a Player-tagged object to decide whether the store is open
 * during play; while in play, enabling pauses time and disabling resumes it. Each buy method
 * rereads coins, checks the price from the clicked object's purchase_meta, saves the new totals
 * and refreshes every show_values display. When coins fall short, it opens nec_panel and hands it
 * this panel to return to.
 */
using UnityEngine;
using UnityEngine.UI;

public class store_selection : MonoBehaviour 
{

	public GameObject main_menu_panel;
	public GameObject weapon_sel_panel;
	public GameObject nec_panel;
	public GameObject loading_panel;

	public Text total_coins_label;


	/// <summary>
	/// The two arrays run in parallel: the same index picks a page and its button, and the
	/// selection methods show at most one pair at a time.
	/// </summary>
	public GameObject[] store_item = new GameObject[3];
	public GameObject[] store_item_button = new GameObject[3];

	public GameObject header_panel;


	/// <summary>
	/// Set only in Start, when a Player-tagged object exists; nothing in this class sets it back to
	/// false.
	/// </summary>
	private bool is_game_play;

	private int total_coins;
	private int total_medi_pack ;
	private int total_air_strike_pack ;
	private int total_rocket_pack ;

	/// <summary>
	/// The panel reactivated on leaving the store, supplied through set_prev_panel or
	/// prev_panel_store.
	/// </summary>
	private GameObject prev_panel;

	private int panel_to_activate;

	void Start()
	{
		foreach(GameObject item in store_item)
		{
			item.SetActive(false);
		}
		foreach(GameObject item in store_item_button)
		{
			item.SetActive(false);
		}

		store_item[0].SetActive(true);
		store_item_button[0].SetActive(true);

		// Seeding must come before get_count_of_items, so the first read finds the starting
		// amounts rather than zeros.
		set_player_prefs();
		if(GameObject.FindGameObjectWithTag("Player")!=null)
		{
			is_game_play=true;
		}
		
		get_count_of_items();

		// Unity runs OnEnable before Start, so on the first activation is_game_play was still
		// false there; the pause has to be applied here.
		if(is_game_play)
		{
			Time.timeScale = 0;
		}
	}

	void OnEnable()
	{
		if(is_game_play)
		{
			Time.timeScale = 0;
		}

		get_count_of_items();

	}

	void OnDisable()
	{
		// Runs whether or not the store opened during play, so closing it always sets the time
		// scale back to 1.
		Time.timeScale = 1;
	}




	

	/// <summary>
	/// Adds number_of_items to all three counts. For example, number_of_items 2, price 50 and 80
	/// coins leave 30 coins and raise each count by 2.
	/// </summary>
	public void buy_special_pack1(GameObject obj_clicked)
	{
		total_coins = PlayerPrefs.GetInt("total_coins");
		purchase_meta purchase_script = obj_clicked.GetComponent<purchase_meta>();


		int air_strike_count = purchase_script.number_of_items;
		int medi_pack_count = purchase_script.number_of_items;
		int rocket_count = purchase_script.number_of_items;		

		int price = purchase_script.price;

		// A balance equal to the price still buys, leaving 0 coins.
		if(total_coins >= price )
		{
			total_coins = total_coins - price;
			PlayerPrefs.SetInt("total_coins",total_coins);

			// The running totals come from the fields that get_count_of_items last loaded, so they
			// match PlayerPrefs before the add.
			total_air_strike_pack = total_air_strike_pack + air_strike_count;
			PlayerPrefs.SetInt("air_strike_count",total_air_strike_pack);
			
			total_medi_pack = total_medi_pack + medi_pack_count;
			PlayerPrefs.SetInt("medic_pack_count",total_medi_pack);

			total_rocket_pack = total_rocket_pack + rocket_count;
			PlayerPrefs.SetInt("rocket_count",total_rocket_pack);



			get_count_of_items();
			show_values_function();

		}
		else
		{
			nec_panel.SetActive(true);
			nec_panel.SendMessage("set_prev_panel", this.gameObject);
		}
	}





	/// <summary>
	/// Gives uneven amounts. With number_of_items 3, the player gets 4 air strikes, 5 medic packs
	/// and 3 rockets for one price.
	/// </summary>
	public void buy_special_pack2(GameObject obj_clicked)
	{
		total_coins = PlayerPrefs.GetInt("total_coins");
		purchase_meta purchase_script = obj_clicked.GetComponent<purchase_meta>();


		int air_strike_count = purchase_script.number_of_items+1;
		int medi_pack_count = purchase_script.number_of_items+2;
		int rocket_count = purchase_script.number_of_items;		

		int price = purchase_script.price;

		if(total_coins >= price )
		{
			total_coins = total_coins - price;
			PlayerPrefs.SetInt("total_coins",total_coins);
			
			total_air_strike_pack = total_air_strike_pack + air_strike_count;
			PlayerPrefs.SetInt("air_strike_count",total_air_strike_pack);
			
			total_medi_pack = total_medi_pack + medi_pack_count;
			PlayerPrefs.SetInt("medic_pack_count",total_medi_pack);
			
			total_rocket_pack = total_rocket_pack + rocket_count;
			PlayerPrefs.SetInt("rocket_count",total_rocket_pack);


			get_count_of_items();
			show_values_function();
		}
		else
		{
			nec_panel.SetActive(true);
			nec_panel.SendMessage("set_prev_panel", this.gameObject);
		}


	}



	/// <summary>
	/// During play, GameManager decides the exit: a finished game goes to the loading panel,
	/// otherwise the stored previous panel returns. Outside play, the header hides and loading of
	/// "assult_scene" starts.
	/// </summary>
	public void play_btn_pressed()
	{


		if(is_game_play)
		{
			GameManager game_script = FindObjectOfType(typeof(GameManager)) as GameManager;

			bool is_game_over = game_script.is_game_ended();
			if(is_game_over)
			{
				this.gameObject.SetActive(false);
				loading_panel.SetActive(true);
				loading_panel.SendMessage("start_loading_loaded");
			}
			else
			{
				prev_panel.SetActive(true);
				this.gameObject.SetActive(false);

			}

		}
		else
		{
			header_panel.SetActive(false);
			loading_panel.SetActive(true);
			loading_panel.SendMessage("start_loading","assult_scene");
			this.gameObject.SetActive(false);
		}

	}

	public void buy_medic_pack(GameObject obj_clicked)
	{
		total_coins = PlayerPrefs.GetInt("total_coins");
		purchase_meta purchase_script = obj_clicked.GetComponent<purchase_meta>();

		int no_of_items = purchase_script.number_of_items;
		int price = purchase_script.price;

		if(total_coins >= price )
		{
			total_coins = total_coins - price;
			PlayerPrefs.SetInt("total_coins",total_coins);
			
			total_medi_pack = total_medi_pack + no_of_items;
			PlayerPrefs.SetInt("medic_pack_count",total_medi_pack);

			get_count_of_items();
			show_values_function();
		}
		else
		{
			nec_panel.SetActive(true);
			nec_panel.SendMessage("set_prev_panel", this.gameObject);
		}
	}


	public void buy_air_strike_pack(GameObject obj_clicked)
	{
		total_coins = PlayerPrefs.GetInt("total_coins");
		purchase_meta purchase_script = obj_clicked.GetComponent<purchase_meta>();
		
		int no_of_items = purchase_script.number_of_items;
		int price = purchase_script.price;
		
		if(total_coins >= price )
		{
			total_coins = total_coins - price;
			PlayerPrefs.SetInt("total_coins",total_coins);
			
			total_air_strike_pack = total_air_strike_pack + no_of_items;
			PlayerPrefs.SetInt("air_strike_count",total_air_strike_pack);
			
			get_count_of_items();
			show_values_function();
		}
		else
		{
			nec_panel.SetActive(true);
			nec_panel.SendMessage("set_prev_panel", this.gameObject);
		}
	}

	public void buy_rocket_pack(GameObject obj_clicked)
	{
		total_coins = PlayerPrefs.GetInt("total_coins");
		purchase_meta purchase_script = obj_clicked.GetComponent<purchase_meta>();
		
		int no_of_items = purchase_script.number_of_items;
		int price = purchase_script.price;
		
		if(total_coins >= price )
		{
			total_coins = total_coins - price;
			PlayerPrefs.SetInt("total_coins",total_coins);
			
			total_rocket_pack = total_rocket_pack + no_of_items;
			PlayerPrefs.SetInt("rocket_count",total_rocket_pack);
			
			get_count_of_items();
			show_values_function();

			// During play, the gun-tagged object is told to refresh its rockets after the new
			// count is saved.
			if(is_game_play)
			{
				GameObject.FindGameObjectWithTag("gun").SendMessage("update_rocket");
			}
		}
		else
		{
			nec_panel.SetActive(true);
			nec_panel.SendMessage("set_prev_panel", this.gameObject,SendMessageOptions.DontRequireReceiver);

		}
	}

	/// <summary>
	/// Notifies any custom_banner first. Outside play, it also sends Click to the main camera after
	/// closing.
	/// </summary>
	public void back_pressed()
	{
		if(GameObject.FindGameObjectWithTag("custom_banner")!=null)
		{
			GameObject.FindGameObjectWithTag("custom_banner").SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);
		}

		if(is_game_play)
		{
			// During play this panel closes and the panel that opened it shows again; OnDisable
			// then restores the time scale.
			if(prev_panel!=null)
			{
				prev_panel.SetActive(true);
			}
			this.gameObject.SetActive(false);
		}
		else
		{
			if(prev_panel!=null)
			{
				prev_panel.SetActive(true);
			}
			this.gameObject.SetActive(false);
			Camera.main.SendMessage("Click",SendMessageOptions.DontRequireReceiver);
		}
	}


	/// <summary>
	/// Reloads all four fields from PlayerPrefs and redraws every show_values. During play, it also
	/// has store_item_controller recompute its values.
	/// </summary>
	public void get_count_of_items()
	{
		total_coins = PlayerPrefs.GetInt("total_coins");
		total_medi_pack = PlayerPrefs.GetInt("medic_pack_count");
		total_air_strike_pack = PlayerPrefs.GetInt("air_strike_count");
		total_rocket_pack = PlayerPrefs.GetInt("rocket_count");

		show_values[] value_to_show = FindObjectsOfType(typeof(show_values)) as show_values[];
		foreach(show_values item in value_to_show)
		{
			item.show();
		}

		if(is_game_play)
		{
			store_item_controller store_controller_script = FindObjectOfType(typeof(store_item_controller)) as store_item_controller;
			store_controller_script.calculate_variable_values();
		}


	}

	public void set_prev_panel(GameObject obj)
	{
		prev_panel = obj;
	}

	/// <summary>
	/// Same as set_prev_panel but also hides this panel at once.
	/// </summary>
	public void prev_panel_store(GameObject obj)
	{
		prev_panel = obj;
		this.gameObject.SetActive(false);
	}



	/// <summary>
	/// Writes only keys that are absent, so saved progress is kept. A first run starts with 10
	/// coins, 4 air strikes, 2 medic packs and 2 rockets.
	/// </summary>
	private void set_player_prefs()
	{
		if(!PlayerPrefs.HasKey("total_coins"))
		{
			PlayerPrefs.SetInt("total_coins",10);
		}

		if(!PlayerPrefs.HasKey("air_strike_count"))
		{
			PlayerPrefs.SetInt("air_strike_count",4);
		}

		if(!PlayerPrefs.HasKey("medic_pack_count"))
		{
			PlayerPrefs.SetInt("medic_pack_count",2);
		}

		if(!PlayerPrefs.HasKey("rocket_count"))
		{
			PlayerPrefs.SetInt("rocket_count",2);
		}

		if(!PlayerPrefs.HasKey("rate_us_pressed"))
		{
			PlayerPrefs.SetInt("rate_us_pressed",0);
		}

		

	}


	/// <summary>
	/// Unlike the failed purchases, this does not pass a return panel to nec_panel.
	/// </summary>
	public void open_nec_panel()
	{
		if(GameObject.FindGameObjectWithTag("custom_banner")!=null)
		{
			GameObject.FindGameObjectWithTag("custom_banner").SendMessage("screen_change",SendMessageOptions.DontRequireReceiver);
		}


		if(!nec_panel.activeSelf)
		{
			nec_panel.SetActive(true);
		}

	}


	/// <summary>
	/// no indexes both arrays, so it must be below their length or the access throws
	/// IndexOutOfRangeException.
	/// </summary>
	public void button_item_clicked(int no)
	{
		foreach(GameObject item in store_item)
		{
			item.SetActive(false);
		}
		foreach(GameObject item in store_item_button)
		{
			item.SetActive(false);
		}

		store_item[no].SetActive(true);
		store_item_button[no].SetActive(true);
	}


	/// <summary>
	/// Every pair ends up hidden whatever no is, but no must still be a valid index.
	/// </summary>
	public void button_item_closed(int no)
	{
		foreach(GameObject item in store_item)
		{
			item.SetActive(false);
		}
		foreach(GameObject item in store_item_button)
		{
			item.SetActive(false);
		}

		store_item[no].SetActive(false);
		store_item_button[no].SetActive(false);
	}


	/// <summary>
	/// Redraws displays without rereading PlayerPrefs, so it shows whatever the show_values
	/// components read themselves.
	/// </summary>
	public void show_values_function()
	{
		show_values[] value_to_show = FindObjectsOfType(typeof(show_values)) as show_values[];
		foreach(show_values item in value_to_show)
		{
			item.show();
		}
	}

	/// <summary>
	/// Works like button_item_clicked but also records the chosen index in panel_to_activate.
	/// </summary>
	public void open_store_panel_no(int no)
	{
		panel_to_activate = no;

		foreach(GameObject item in store_item)
		{
			item.SetActive(false);
		}
		foreach(GameObject item in store_item_button)
		{
			item.SetActive(false);
		}
		
		store_item[panel_to_activate].SetActive(true);
		store_item_button[panel_to_activate].SetActive(true);
	}



}
