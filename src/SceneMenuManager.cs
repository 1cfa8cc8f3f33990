/*
 * Runs the menu scene. On start it loads saved settings into the shared Singleton and shows the
 * coin total in three labels. Its button handlers switch the shop and special-deal panels on and
 * off, and the play button loads the play scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SceneMenuManager : MonoBehaviour
{
	public GameObject panelMenu;
	public Text txtMenuTotalCoin;
	public Button btnMenuRewaredAds;
	public GameObject panelShop;
	public Text txtShopTotalCoin;
	public GameObject panelSpecialDeal;
	public Text txtSpecialTotalCoin;

	private float startTime;
	private Singleton sin;
    // Start is called before the first frame update
    void Start()
    {
        sin = Singleton.Instance;
        // This must run before UpdateTotalCoin, which reads totalCoin from the Singleton.
        sin.LoadSetting();
        UpdateTotalCoin();
    }

    // Update is called once per frame
    void Update()
    {
      
    }

	private void InitScene()
	{
		

	}

	public void UpdateTotalCoin(){
		txtShopTotalCoin.text = Singleton.Instance.totalCoin + "";
		txtMenuTotalCoin.text = Singleton.Instance.totalCoin + "";
		txtSpecialTotalCoin.text = Singleton.Instance.totalCoin +"";
	}

    // Call on background button -> touch to play/left/right
    public void onMenuBtnTapToPlayClick()
    {
    	
		// Single mode unloads the menu. Game state still carries over in the static Singleton.
		SceneManager.LoadScene("ScenePlay", LoadSceneMode.Single);
        

    }

    public void onMenuBtnRemoveAdsClick()
    {
       
    }

    public void onMenuBtnChangePlayerClick()
    {
        panelShop.SetActive(true);

    }

    public void onMenuBtnLeaderBoardClick()
    {
        
    }
	public void onMenuBtnPromotionClick()
	{
		panelSpecialDeal.SetActive(true);
	}

	public void onShopBtnBackClick(){
		panelShop.SetActive (false);
	}

	public void onShopBtnBuyClick(){
		
	}

	public void onShopItemClick(){
		
	}

	public void onSpecialBtnBackClick(){
		panelSpecialDeal.SetActive (false);
	}

	public void onSpecialBtn10CharacterClick(){
		
	}

	public void onSpecialBtnFullCharClick(){
		
	}

	public void onSpecialBtn1200CoinClick(){
		
	}

}
