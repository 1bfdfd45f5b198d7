/*
 * Creates ticket objects under this transform and fills each ticket's 16 cells with random
 * rewards. On Start, SpawnTickets makes one ticket per unit stored in DataSaver.Inventory entries
 * 27 to 32, one entry for each ticket class 0 to 5. AddTickets makes extra tickets of one class,
 * and Update calls it once whenever the AddItemss flag is set. Both methods run the same fill
 * steps, taking per-class limits from TicketsData and reusing the itemSet and OpenSlots fields as
 * scratch state that is reset for each ticket.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class TicketSpawner : MonoBehaviour {

	/// <summary>
	/// Prefab cloned for each ticket; it must carry an Image and a TicketDragScript.
	/// </summary>
	public GameObject Ticket;
	public Sprite[] TicketTexture;
	public DefaultMenuFunctions TicketsData;

	/// <summary>
	/// Trigger for Update: when true, AddTickets(type, amount) runs once and the flag is cleared;
	/// type is an inventory index from 27 up, not a class.
	/// </summary>
	public bool AddItemss;
	public int type;
	public int amount;



	/// <summary>
	/// Marks which of the current ticket's 16 cells already hold a reward.
	/// </summary>
	public bool[] itemSet = new bool[16];
	/// <summary>
	/// Remaining cell count per reward category 0 to 9 for the ticket being built, decremented as
	/// cells are assigned; CopyTo throws if OcuppingSlots has more than 10 entries.
	/// </summary>
	public int[] OpenSlots = new int[10];

	//Start is called before the first frame update
	void Start () {
		
		SpawnTickets ();
	}

	//Update is called once per frame
	void Update () {

		if (AddItemss) {
			AddTickets(type, amount);
			AddItemss = false;
		}
		
	}
	
	public void SpawnTickets(){
	
			// j is the ticket class, and inventory entry 27 + j holds how many tickets of that
			// class are owned, so Inventory[29] = 3 makes three class-2 tickets.
			for (int j = 0; j < 6; j++) {
				for (int i = 0; i < DataSaver.Inventory[27 + j]; i++) {
					GameObject clon = Instantiate(Ticket);
					// SetParent keeps world scale by default, so the local scale is set back to 1
					// to follow the parent's scaling.
					clon.transform.SetParent(this.transform);
					clon.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

					clon.GetComponent<Image>().sprite = TicketTexture[j];
					clon.GetComponent<TicketDragScript>().ticketClass = j;

					int count = 0;
					int[] itemtypes = new int[16];
					int k = 0;
					itemSet = new bool[16];
					for( int b = 0; b <16; b++ ) {
						itemtypes[b]=0;
						itemSet[b] = false;
					}



					// Copies this class's counts into OpenSlots so the class data itself is never
					// decremented.
					TicketsData.TicketsData[j].OcuppingSlots.CopyTo(OpenSlots,0);

					// Cells are drawn in random order, and each drawn unfilled cell gets the
					// lowest category that still has slots. With counts {2, 3, ...}, the first two
					// cells drawn become diamonds and the next three coins.
					while ( count < 16 ) {
						int rnd = Random.Range(0,16);
						if( !itemSet[rnd] ) {
							k = 0;
							for (; k < 10; k++) {
								// Once a cell is assigned, itemSet[rnd] is true and later k values
								// skip it. If no category has slots left, the cell keeps type 0
								// and no flag, yet count still rises, so the loop ends after 16
								// such draws.
								if(OpenSlots[k]>0 && !itemSet[rnd]){
									if(k==0){  //Diamonds
										// Unity's integer Random.Range excludes the max, so the
										// value runs from ItemMinGrade[k] to ItemMaxGrade[k] - 1.
										itemtypes[rnd] = Random.Range(TicketsData.TicketsData[j].ItemMinGrade[k] , TicketsData.TicketsData[j].ItemMaxGrade[k] ); 
									
										clon.GetComponent<TicketDragScript>().isDiamonds[rnd] = true;
									}
									if(k==1){ //Coins
										itemtypes[rnd] = Random.Range(TicketsData.TicketsData[j].ItemMinGrade[k] , TicketsData.TicketsData[j].ItemMaxGrade[k] );  

										clon.GetComponent<TicketDragScript>().isCoins[rnd] = true;

									}
									if(k==2){ //Object
										itemtypes[rnd] = 0 + Random.Range(TicketsData.TicketsData[j].ItemMinGrade[k] , TicketsData.TicketsData[j].ItemMaxGrade[k] );  

										clon.GetComponent<TicketDragScript>().isObject[rnd] = true;

									}
									if(k==3){ //Medium Object
										// Object tiers share the isObject flag and differ only by
										// their offset; with grades 0 to 4, a rare object gets a
										// type from 8 to 11.
										itemtypes[rnd] = 4 + Random.Range(TicketsData.TicketsData[j].ItemMinGrade[k] , TicketsData.TicketsData[j].ItemMaxGrade[k] ); 

										clon.GetComponent<TicketDragScript>().isObject[rnd] = true;

									}
									if(k==4){ //Rare Object
										itemtypes[rnd] = 8 + Random.Range(TicketsData.TicketsData[j].ItemMinGrade[k] , TicketsData.TicketsData[j].ItemMaxGrade[k] ); 

										clon.GetComponent<TicketDragScript>().isObject[rnd] = true;

									}
									if(k==5){ //Epic object
										itemtypes[rnd] = 12 + Random.Range(TicketsData.TicketsData[j].ItemMinGrade[k] , TicketsData.TicketsData[j].ItemMaxGrade[k] );   

										clon.GetComponent<TicketDragScript>().isObject[rnd] = true;

									}
									if(k==6){
										itemtypes[rnd] = Random.Range(TicketsData.TicketsData[j].ItemMinGrade[k] , TicketsData.TicketsData[j].ItemMaxGrade[k] ); 
										// Categories 6 to 9 are champions with 1 to 4 stars, one
										// more for each step of k.
										clon.GetComponent<TicketDragScript>().heroeStars[rnd] = 1; 

										clon.GetComponent<TicketDragScript>().isChampion[rnd] = true;
									
									}
									if(k==7){
										itemtypes[rnd] = Random.Range(TicketsData.TicketsData[j].ItemMinGrade[k] , TicketsData.TicketsData[j].ItemMaxGrade[k] );  
										clon.GetComponent<TicketDragScript>().heroeStars[rnd] = 2; 

										clon.GetComponent<TicketDragScript>().isChampion[rnd] = true;
									
									}
									if(k==8){
										itemtypes[rnd] = Random.Range(TicketsData.TicketsData[j].ItemMinGrade[k] , TicketsData.TicketsData[j].ItemMaxGrade[k] ); 
										clon.GetComponent<TicketDragScript>().heroeStars[rnd] = 3; 

										clon.GetComponent<TicketDragScript>().isChampion[rnd] = true;
									
									}
									if(k==9){
										itemtypes[rnd] = Random.Range(TicketsData.TicketsData[j].ItemMinGrade[k] , TicketsData.TicketsData[j].ItemMaxGrade[k] ); 
										clon.GetComponent<TicketDragScript>().heroeStars[rnd] = 4; 
								
										clon.GetComponent<TicketDragScript>().isChampion[rnd] = true;
									
									}
									// Uses up one slot so that later cells go to the next category
									// once this one reaches zero.
									OpenSlots[k]=OpenSlots[k]-1;
									itemSet[rnd] = true;
								}
							}
							count++;
						}
					}
					clon.GetComponent<TicketDragScript>().itemTypes=itemtypes;

				}
			}
	}

	public void AddTickets(int ticketType,int amount){
		// Turns the inventory index into a class index: 27 becomes class 0 and 32 class 5,
		// matching j in SpawnTickets.
		ticketType -= 27;
		for (int i = 0; i < amount; i++) {
			GameObject clon = Instantiate(Ticket);
			clon.transform.SetParent(this.transform);
			clon.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			
			clon.GetComponent<Image>().sprite = TicketTexture[ticketType];
			clon.GetComponent<TicketDragScript>().ticketClass = ticketType;
			
			int count = 0;
			int[] itemtypes = new int[16];
			int k = 0;
			itemSet = new bool[16];
			for( int b = 0; b <16; b++ ) {
				itemtypes[b]=0;
				itemSet[b] = false;
			}
			
			
			
			// From here the fill repeats SpawnTickets step for step, with ticketType in place of
			// j.
			TicketsData.TicketsData[ticketType].OcuppingSlots.CopyTo(OpenSlots,0);
			
			while ( count < 16 ) {
				int rnd = Random.Range(0,16);
				if( !itemSet[rnd] ) {
					k = 0;
					for (; k < 10; k++) {
						if(OpenSlots[k]>0 && !itemSet[rnd]){
							if(k==0){  //Diamonds
								itemtypes[rnd] = Random.Range(TicketsData.TicketsData[ticketType].ItemMinGrade[k] , TicketsData.TicketsData[ticketType].ItemMaxGrade[k] );
								
								clon.GetComponent<TicketDragScript>().isDiamonds[rnd] = true;
							}
							if(k==1){ //Coins
								itemtypes[rnd] = Random.Range(TicketsData.TicketsData[ticketType].ItemMinGrade[k] , TicketsData.TicketsData[ticketType].ItemMaxGrade[k] );
								
								clon.GetComponent<TicketDragScript>().isCoins[rnd] = true;
								
							}
							if(k==2){ //Object
								itemtypes[rnd] = 0 + Random.Range(TicketsData.TicketsData[ticketType].ItemMinGrade[k] , TicketsData.TicketsData[ticketType].ItemMaxGrade[k] );
								
								clon.GetComponent<TicketDragScript>().isObject[rnd] = true;
								
							}
							// Tiers are offset by 4, 8 and 12, as in SpawnTickets.
							if(k==3){ //Medium Object
								itemtypes[rnd] = 4 + Random.Range(TicketsData.TicketsData[ticketType].ItemMinGrade[k] , TicketsData.TicketsData[ticketType].ItemMaxGrade[k] );
								
								clon.GetComponent<TicketDragScript>().isObject[rnd] = true;
								
							}
							if(k==4){ //Rare Object
								
								itemtypes[rnd] = 8 + Random.Range(TicketsData.TicketsData[ticketType].ItemMinGrade[k] , TicketsData.TicketsData[ticketType].ItemMaxGrade[k] );
								
								clon.GetComponent<TicketDragScript>().isObject[rnd] = true;
								
							}
							if(k==5){ //Epic object
								itemtypes[rnd] = 12 + Random.Range(TicketsData.TicketsData[ticketType].ItemMinGrade[k] , TicketsData.TicketsData[ticketType].ItemMaxGrade[k] );
								
								clon.GetComponent<TicketDragScript>().isObject[rnd] = true;
								
							}
							if(k==6){
								itemtypes[rnd] = Random.Range(TicketsData.TicketsData[ticketType].ItemMinGrade[k] , TicketsData.TicketsData[ticketType].ItemMaxGrade[k] );  
								clon.GetComponent<TicketDragScript>().heroeStars[rnd] = 1;
								
								clon.GetComponent<TicketDragScript>().isChampion[rnd] = true;
								
							}
							if(k==7){
								itemtypes[rnd] = Random.Range(TicketsData.TicketsData[ticketType].ItemMinGrade[k] , TicketsData.TicketsData[ticketType].ItemMaxGrade[k] );  
								clon.GetComponent<TicketDragScript>().heroeStars[rnd] = 2;
								
								clon.GetComponent<TicketDragScript>().isChampion[rnd] = true;
								
							}
							if(k==8){
								itemtypes[rnd] = Random.Range(TicketsData.TicketsData[ticketType].ItemMinGrade[k] , TicketsData.TicketsData[ticketType].ItemMaxGrade[k] );  
								clon.GetComponent<TicketDragScript>().heroeStars[rnd] = 3;
								
								clon.GetComponent<TicketDragScript>().isChampion[rnd] = true;
								
							}
							if(k==9){
								itemtypes[rnd] = Random.Range(TicketsData.TicketsData[ticketType].ItemMinGrade[k] , TicketsData.TicketsData[ticketType].ItemMaxGrade[k] ); 
								clon.GetComponent<TicketDragScript>().heroeStars[rnd] = 4;
								
								clon.GetComponent<TicketDragScript>().isChampion[rnd] = true;
								
							}
							OpenSlots[k]=OpenSlots[k]-1;
							itemSet[rnd] = true;
						}
					}
					count++;
				}
			}
			clon.GetComponent<TicketDragScript>().itemTypes=itemtypes;
			
			
		}
	}
}
