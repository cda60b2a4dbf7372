using System;
using UnityEngine;

[Serializable]
public class PrizeScript : MonoBehaviour
{   //the prize shop's tables: the 45 prizes and the 3 in-app prize packs

	// Each row is indexed with GameController's prize field numbers: 0 prizeName, 1 prizeDesc,
	// 2 prizeCustomPrizeType, 3 prizeAdditionalInfo, 4 prizeTicketsToBuy, 5 prizeCanSell,
	// 6 prizeCanBuy. Row n is prize n (GameController's prize* numbers, 0 to 44).
	// Custom type: "0" collectible, "1" ball skin, "2" machine skin, "3" extra seconds.
	// Additional info: for a ball, the slot it takes when bought ("1" default ball, "0" not used;
	// usePrize and skinMachineAndBall read it); for extra seconds, the seconds; otherwise "0".
	// Tickets: the price; the shop sells back for half. Can sell / can buy: "1" or "0".
	private static readonly string[][] prizeTable = {
		new[] { "Normal Machine", "The classic arcade machine.", "2", "0", "0", "0", "0" },
		new[] { "Normal Ball", "The classic arcade ball.", "1", "1", "0", "0", "0" },
		new[] { "Chinese Yo-Yo", "A yo-yo that walks the dog and then some.", "0", "0", "75", "1", "1" },
		new[] { "Rainbow Ball", "A custom ball in every color of the rainbow.", "1", "0", "400", "1", "1" },
		new[] { "LCD Necklace", "A necklace that flashes in the dark.", "0", "0", "150", "1", "1" },
		new[] { "LCD Ring", "A ring that lights up your hand.", "0", "0", "100", "1", "1" },
		new[] { "Whoopee Cushion", "The oldest joke there is. Still works.", "0", "0", "50", "1", "1" },
		new[] { "Hand Buzzer", "Shake hands and give them a jolt.", "0", "0", "60", "1", "1" },
		new[] { "Wood Yo-Yo", "A plain wooden yo-yo.", "0", "0", "40", "1", "1" },
		new[] { "Cow Ball", "A custom ball with black and white spots. Moo.", "1", "0", "300", "1", "1" },
		new[] { "On The Farm", "A custom machine: down on the farm.", "2", "0", "1500", "1", "1" },
		new[] { "Extra 10 Seconds", "Adds 10 seconds to your next game.", "3", "10", "150", "0", "1" },
		new[] { "Disguise", "Glasses, nose and moustache. Nobody will know.", "0", "0", "80", "1", "1" },
		new[] { "Vampire Teeth", "Fangs for the memories.", "0", "0", "50", "1", "1" },
		new[] { "Bomb Ball", "A custom ball with a burning fuse trail.", "1", "0", "500", "1", "1" },
		new[] { "Cut Finger", "A fake finger in a bandage.", "0", "0", "40", "1", "1" },
		new[] { "Spring Eyes", "Glasses with eyes on springs.", "0", "0", "60", "1", "1" },
		new[] { "MP3 Player", "Take your music everywhere.", "0", "0", "1000", "1", "1" },
		new[] { "Juggling Balls", "Three balls to practise your juggling.", "0", "0", "120", "1", "1" },
		new[] { "Smiley Ball", "A custom ball with a big smile.", "1", "0", "250", "1", "1" },
		new[] { "Blowout", "The party horn that unrolls when you blow.", "0", "0", "30", "1", "1" },
		new[] { "Spirit Ball", "A custom ball with a ghostly glow.", "1", "0", "450", "1", "1" },
		new[] { "Graveyard", "A custom machine: a spooky graveyard.", "2", "0", "2000", "1", "1" },
		new[] { "Magic Cards", "A trick deck for card magic.", "0", "0", "90", "1", "1" },
		new[] { "Clown Nose", "A red foam nose. Honk.", "0", "0", "35", "1", "1" },
		new[] { "Tie-Dye Ball", "A custom ball in swirling tie-dye.", "1", "0", "350", "1", "1" },
		new[] { "Psycho Sucker", "A giant swirly lollipop.", "0", "0", "45", "1", "1" },
		new[] { "Squirt Gun", "A water pistol for a quick soaking.", "0", "0", "70", "1", "1" },
		new[] { "Wax Lips", "Wear them, then eat them.", "0", "0", "30", "1", "1" },
		new[] { "Mummy's Tomb", "A custom machine: inside a mummy's tomb.", "2", "0", "2500", "1", "1" },
		new[] { "Sand Ball", "A custom ball with a sandy finish.", "1", "0", "300", "1", "1" },
		new[] { "Candy Bracelet", "A bracelet you can eat.", "0", "0", "40", "1", "1" },
		new[] { "Hand Clapper", "A pair of plastic hands for loud applause.", "0", "0", "55", "1", "1" },
		new[] { "Money Ball", "A custom ball: the money ball from Three Point Shootout.", "1", "0", "750", "1", "1" },
		new[] { "Noisemaker", "Spin it to make a racket.", "0", "0", "45", "1", "1" },
		new[] { "Toy Trumpet", "A plastic trumpet for fanfares.", "0", "0", "65", "1", "1" },
		new[] { "Basketball", "A real basketball for the real court.", "0", "0", "200", "1", "1" },
		new[] { "Peace Yo-Yo", "A yo-yo with a peace sign.", "0", "0", "85", "1", "1" },
		new[] { "Blob Lamp", "A lamp full of slowly rising blobs.", "0", "0", "600", "1", "1" },
		new[] { "Confetti Ball", "A custom ball covered in confetti.", "1", "0", "400", "1", "1" },
		new[] { "LED TV", "A big flat screen TV.", "0", "0", "3000", "1", "1" },
		new[] { "Dark Forest", "A custom machine: deep in a dark forest.", "2", "0", "3000", "1", "1" },
		new[] { "Bark Ball", "A custom ball with a tree bark skin.", "1", "0", "350", "1", "1" },
		new[] { "Merry Christmas", "A custom machine: a holiday gift.", "2", "0", "2000", "0", "0" },
		new[] { "Snow Ball", "A custom ball: a holiday gift.", "1", "0", "500", "0", "0" },
	};

	// The in-app packs (PrizesMenu: ExtraTime 0, AdventureTheme 1, TicketPack 2), same field order.
	// They are bought with money, so the ticket price is "0".
	private static readonly string[][] prizePackTable = {
		new[] { "Extra Time Pack", "Extra 10 Seconds prizes for longer games.", "0", "0", "0", "0", "1" },
		new[] { "Adventure Theme Pack", "The Graveyard, Mummy's Tomb and Dark Forest machines.", "0", "0", "0", "0", "1" },
		new[] { "Ticket Pack", "Tickets to spend in the prize shop.", "0", "0", "0", "0", "1" },
	};

	private static readonly string[] emptyRow = { "", "", "0", "0", "0", "0", "0" };

	// prizeNo is 0 to 44. The row is the table's own: callers only read it.
	public virtual string[] getPrizeInfo(int prizeNo)
	{
		return prizeTable[prizeNo];
	}

	// getPrizePacks asks for every prize number, so numbers past the 3 packs get an empty row.
	public virtual string[] getPrizePackInfo(int packNo)
	{
		if (packNo < 0 || packNo >= prizePackTable.Length) return (string[])emptyRow.Clone();
		return (string[])prizePackTable[packNo].Clone();
	}
}
