/*
 * Holds per-character numbers and the daily sign-in logic. Static tables store fuel, attack and
 * upgrade-price curves for each playable character; the stat getters pick the row for
 * OnTheRunGameplay.Instance.CurrentCarId and combine it with the level stored in PlayerPrefs. A
 * sign-in streak lives in two PlayerPrefs keys, "sign_date" and "signed_days": SignedDays predicts
 * the day a sign would reach, Sign writes it, and GiftTypeForSign and GiftAmtForSign turn that day
 * into parallel reward arrays. Other members decide shop eligibility and a recommended diamond
 * pack from stage unlocks and ownership in PlayerPersistentData. One component registers itself as
 * the static Instance in Awake and clears it in OnDestroy.
 */
using System;
using UnityEngine;
using DRAVAVIK.Core;

[AddComponentMenu("DRAVAVIK/Managers/SuperWingsController")]
public class SuperWingsController : MonoBehaviour {
	/// <summary>
	/// Set by Awake and cleared by OnDestroy, so Instance returns null before Awake runs and after
	/// the component is destroyed.
	/// </summary>
	protected static SuperWingsController instance = null;
	/// <summary>
	/// Static, so the flag behind BeHited is shared by every instance and outlives this component;
	/// nothing in this class resets it.
	/// </summary>
	protected static bool beHitThisTurn;

	/// <summary>
	/// Each fuel row is {base, gain}; PlayerFuel adds the gain once for every two levels, so going
	/// from an even level to the next odd one leaves the result unchanged.
	/// </summary>
	protected static float[] jettFuel = new float[]{24f, 0.5f};
	protected static float[] dizzyFuel = new float[]{25f, 0.6f};
	protected static float[] donnieFuel = new float[]{26.5f, 0.65f};
	protected static float[] jeromeFuel = new float[]{28.5f, 0.65f};
	protected static float[] albertFuel = new float[]{30.5f, 0.7f};
    protected static float[] belloFuel = new float[] { 33f, 0.75f };
	protected static float[] miraFuel = new float[]{35f, 0.8f};
	protected static float[] paulFuel = new float[]{37.5f, 0.85f};
	protected static float[] tonyFuel = new float[]{41f, 0.9f};

	/// <summary>
	/// Each row is {base, step} for tier-1 upgrades at levels 0 to 4: price = base + level * step,
	/// before any low-price discount. For dizzy at level 3 that is 1000 + 3 * 700 = 3100.
	/// </summary>
	protected static int[] jettUpgrade = new int[]{700, 600};
	protected static int[] dizzyUpgrade = new int[]{1000, 700};
	protected static int[] donnieUpgrade = new int[]{1500, 1200};
	protected static int[] jeromeUpgrade = new int[]{2000, 1400};
	protected static int[] albertUpgrade = new int[]{2700, 1800};
    protected static int[] belloUpgrade = new int[] { 3500, 2000 };
	protected static int[] miraUpgrade = new int[]{4300, 3400};
	protected static int[] paulUpgrade = new int[]{5200, 4000};
	protected static int[] tonyUpgrade = new int[]{7000, 5000};

    /// <summary>
    /// Tier-2 prices for levels 5 to 9, indexed by level - 5, used when the price type is anything
    /// other than "low". Each row needs five entries, one for each level in that range.
    /// </summary>
    protected static int[] jettUpgrade_d = new int[] { 6, 7, 9, 10, 11 };
    protected static int[] dizzyUpgrade_d = new int[] { 8, 9, 11, 12, 14 } ;
    protected static int[] donnieUpgrade_d = new int[] { 13, 15, 18, 20, 23 };
    protected static int[] jeromeUpgrade_d = new int[] { 15, 18, 20, 23, 26 };
    protected static int[] albertUpgrade_d = new int[] { 20, 24, 28, 31, 35 };
    protected static int[] belloUpgrade_d = new int[] { 22, 26, 30, 34, 38 };
    protected static int[] miraUpgrade_d = new int[] { 28, 35, 42, 49, 56 };
    protected static int[] paulUpgrade_d = new int[] { 30, 38, 46, 54, 62 };
    protected static int[] tonyUpgrade_d = new int[] { 35, 45, 55, 65, 75 };

    /// <summary>
    /// Counterparts of the _d rows, chosen when OnTheRunDataLoader reports the "low" price type,
    /// with the same level - 5 indexing.
    /// </summary>
    protected static int[] jettUpgrade_l = new int[] { 3, 3, 4, 5, 6 };
    protected static int[] dizzyUpgrade_l = new int[] { 4, 5, 6, 6, 7 };
    protected static int[] donnieUpgrade_l = new int[] { 6, 7, 9, 10, 12 };
    protected static int[] jeromeUpgrade_l = new int[] { 7, 9, 10, 12, 13 };
    protected static int[] albertUpgrade_l = new int[] { 10, 12, 14, 15, 18 };
    protected static int[] belloUpgrade_l = new int[] { 11, 14, 17, 20, 23 };
    protected static int[] miraUpgrade_l = new int[] { 14, 18, 22, 26, 30 };
    protected static int[] paulUpgrade_l = new int[] { 15, 20, 25, 30, 35 };
    protected static int[] tonyUpgrade_l = new int[] { 35, 45, 55, 65, 75 };

    /// <summary>
    /// Each attack row is {base, gain}, combined like the fuel rows and then divided by 5 in
    /// PlayerAttack.
    /// </summary>
    protected static float[] jettAtt = new float[]{6f, 2f};
	protected static float[] dizzyAtt = new float[]{9f, 3f};
	protected static float[] donnieAtt = new float[]{12f,  4f};
	protected static float[] jeromeAtt = new float[]{15f, 5f};
	protected static float[] albertAtt = new float[]{18f, 6f};
    protected static float[] belloAtt = new float[] { 21f, 7f };
	protected static float[] miraAtt = new float[]{24f, 8f};
	protected static float[] paulAtt = new float[]{27f, 9f};
	protected static float[] tonyAtt = new float[]{30f, 10f};

	/// <summary>
	/// Four values per boss, returned as a whole by BossAttack for the matching stage.
	/// </summary>
	protected static float[] boss1Att = new float[]{0f, 1f, 3f,  0f};
	protected static float[] boss3Att = new float[]{1f, 1f, 4f, 6f};
	protected static float[] boss4Att = new float[]{1f, 2f, 5f, 8f};

	/// <summary>
	/// Reward amounts paired index by index with the giftTypeForSign array of the same day; for
	/// example, day 4 gives 1 of each of the two items in giftTypeForSign4. These are instance
	/// fields, while the type arrays are static.
	/// </summary>
	protected int[] giftAmtForSign1 = new int[]{1000};
	protected int[] giftAmtForSign2 = new int[]{2000};
	protected int[] giftAmtForSign3 = new int[]{10};
	protected int[] giftAmtForSign4 = new int[]{1, 1};
	protected int[] giftAmtForSign5 = new int[]{30};
	protected int[] giftAmtForSign6 = new int[]{1, 1};
	protected int[] giftAmtForSign7_1 = new int[]{1};
	protected int[] giftAmtForSign7_2 = new int[]{40};

	/// <summary>
	/// Days 1 and 2 allocate a single slot that is never assigned here, so it holds the enum's zero
	/// value.
	/// </summary>
	protected static SuperWingsMissionManager.swMissionAward[] giftTypeForSign1 = new SuperWingsMissionManager.swMissionAward[1];
	protected static SuperWingsMissionManager.swMissionAward[] giftTypeForSign2 = new SuperWingsMissionManager.swMissionAward[1];
	protected static SuperWingsMissionManager.swMissionAward[] giftTypeForSign3 = new SuperWingsMissionManager.swMissionAward[]{SuperWingsMissionManager.swMissionAward.diamond};
	protected static SuperWingsMissionManager.swMissionAward[] giftTypeForSign4 = new SuperWingsMissionManager.swMissionAward[]{SuperWingsMissionManager.swMissionAward.props1_shield, SuperWingsMissionManager.swMissionAward.props2_turbo};
	protected static SuperWingsMissionManager.swMissionAward[] giftTypeForSign5 = new SuperWingsMissionManager.swMissionAward[]{SuperWingsMissionManager.swMissionAward.diamond};
	protected static SuperWingsMissionManager.swMissionAward[] giftTypeForSign6 = new SuperWingsMissionManager.swMissionAward[]{SuperWingsMissionManager.swMissionAward.props4_revive, SuperWingsMissionManager.swMissionAward.props3_transf};
	protected static SuperWingsMissionManager.swMissionAward[] giftTypeForSign7_1 = new SuperWingsMissionManager.swMissionAward[]{SuperWingsMissionManager.swMissionAward.props5_donnie};
	protected static SuperWingsMissionManager.swMissionAward[] giftTypeForSign7_2 = new SuperWingsMissionManager.swMissionAward[]{SuperWingsMissionManager.swMissionAward.diamond};

	/// <summary>
	/// Scratch reference reused by several methods for the latest PlayerPersistentData lookup; its
	/// value carries no meaning between calls.
	/// </summary>
	private PlayerPersistentData.PlayerData playerData;
	/// <summary>
	/// These four fields are overwritten as a side effect of every SignedDays read and Sign call;
	/// they only cache values read from PlayerPrefs and the clock.
	/// </summary>
	private int lastSignedDay;
	private int lastSignedYear;
	private int nowDay;
	private int nowYear;

	public static SuperWingsController Instance {
		get { return instance; }
	}

	/// <summary>
	/// Predicts the streak day that Sign would store right now, without writing anything: 0 if a
	/// sign already happened today, the stored count plus one if the last sign was yesterday, and 1
	/// for a first sign or a broken streak.
	/// </summary>
	public int SignedDays {
		get {
			if (PlayerPrefs.HasKey("sign_date")) {
				// The stored string comes from DateTime.Now.ToString() in Sign and is parsed back
				// with Convert.ToDateTime, both in the current culture. A string that does not
				// parse makes Convert.ToDateTime throw a FormatException.
				lastSignedDay = Convert.ToDateTime(PlayerPrefs.GetString("sign_date")).DayOfYear;
				lastSignedYear = Convert.ToDateTime(PlayerPrefs.GetString("sign_date")).Year;
				nowDay = DateTime.Now.DayOfYear;
				nowYear = DateTime.Now.Year;
				// Consecutive days within one year. A count below 7 goes up by one and a count of
				// 7 wraps the cycle: signed_days 3 yields 4, signed_days 7 yields 1.
				if (nowDay == lastSignedDay + 1 && nowYear == lastSignedYear) {
					// A missing count reads as 0, so a stored date without a count still yields
					// day 1 here.
					if (PlayerPrefs.GetInt("signed_days", 0) < 7) {
						return PlayerPrefs.GetInt("signed_days", 0) + 1;
					}
					else {
						return 1;
					}
				}
				// New Year case: today is 1 January and the last sign was on the final day of the
				// previous year: day 366 after a leap year and day 365 after any other.
				if (nowDay == 1) {
					if ((lastSignedDay == (DateTime.IsLeapYear(lastSignedYear) ? 366 : 365)) && (nowYear == lastSignedYear + 1)) {
						if (PlayerPrefs.GetInt("signed_days", 0) < 7) {
							return PlayerPrefs.GetInt("signed_days", 0) + 1;
						} else {
							return 1;
						}
					}
				}
				// Same calendar day as the last sign, so nothing is left to claim today.
				if (nowDay == lastSignedDay && nowYear == lastSignedYear) {
					return 0;
				}
			}
			// Reached when no date is stored or when one or more days were skipped; both start a
			// new streak at day 1.
			return 1;
		}
	}

	/// <summary>
	/// Reads and writes the static beHitThisTurn, so every caller sees one shared value.
	/// </summary>
	public bool BeHited {
		get { return beHitThisTurn;}
		set { beHitThisTurn = value; }
	}

	/// <summary>
	/// Returns the highest stage whose LevelStars_ key exists, checking from the top down so the
	/// first hit wins; only the key's presence matters, not its value. The tens digit picks the
	/// region (1 Europe, 2 Asia, 3 NY, 4 USA) and the units digit the stage, 0 for stage 1 up to 3
	/// for stage 4. For example, LevelStars_22 as the highest key gives Asia3. With no key at all
	/// the result is Europe1.
	/// </summary>
	public OnTheRunEnvironment.Environments PlayerMaxEnviroment {
		get {
			if (PlayerPrefs.HasKey("LevelStars_43")) {
				return OnTheRunEnvironment.Environments.USA4;
			} else if (PlayerPrefs.HasKey("LevelStars_42")) {
				return OnTheRunEnvironment.Environments.USA3;
			} else if (PlayerPrefs.HasKey("LevelStars_41")) {
				return OnTheRunEnvironment.Environments.USA2;
			} else if (PlayerPrefs.HasKey("LevelStars_40")) {
				return OnTheRunEnvironment.Environments.USA1;
			} else if (PlayerPrefs.HasKey("LevelStars_33")) {
				return OnTheRunEnvironment.Environments.NY4;
			} else if (PlayerPrefs.HasKey("LevelStars_32")) {
				return OnTheRunEnvironment.Environments.NY3;
			} else if (PlayerPrefs.HasKey("LevelStars_31")) {
				return OnTheRunEnvironment.Environments.NY2;
			} else if (PlayerPrefs.HasKey("LevelStars_30")) {
				return OnTheRunEnvironment.Environments.NY1;
			} else if (PlayerPrefs.HasKey("LevelStars_23")) {
				return OnTheRunEnvironment.Environments.Asia4;
			} else if (PlayerPrefs.HasKey("LevelStars_22")) {
				return OnTheRunEnvironment.Environments.Asia3;
			} else if (PlayerPrefs.HasKey("LevelStars_21")) {
				return OnTheRunEnvironment.Environments.Asia2;
			} else if (PlayerPrefs.HasKey("LevelStars_20")) {
				return OnTheRunEnvironment.Environments.Asia1;
			} else if (PlayerPrefs.HasKey("LevelStars_13")) {
				return OnTheRunEnvironment.Environments.Europe4;
			}else if (PlayerPrefs.HasKey("LevelStars_12")) {
				return OnTheRunEnvironment.Environments.Europe3;
			}else if (PlayerPrefs.HasKey("LevelStars_11")) {
				return OnTheRunEnvironment.Environments.Europe2;
			}else if (PlayerPrefs.HasKey("LevelStars_10")) {
				return OnTheRunEnvironment.Environments.Europe1;
			} else {
				return OnTheRunEnvironment.Environments.Europe1;
			}
		}
	}

	/// <summary>
	/// Builds the key from the enum name of the current car, for example "jett_level" for
	/// CarId.jett, and returns 0 when the key is missing.
	/// </summary>
	public int PlayerLevel {
		get {
			return PlayerPrefs.GetInt("" + OnTheRunGameplay.Instance.CurrentCarId + "_level", 0);
		}
	}

	/// <summary>
	/// Maps the "selcat" index to a model name for indexes 0 to 7; index 8 and any other value give
	/// an empty string.
	/// </summary>
	public string PlayerModelName {
		get {
			string _name = string.Empty;
			switch(EncryptedPlayerPrefs.GetInt("selcat", 0)) {
				case 0:
					_name = "Player_SW_JETTinGame";
					break;
				case 1:
					_name = "Player_SW_DIZZY1";
					break;
				case 2:
					_name = "Player_SW_DONNIE1";
					break;
				case 3:
					_name = "Player_SW_JEROME1";
					break;
				case 4:
					_name = "Player_SW_ALBERT1";
					break;
				case 5:
					_name = "Player_SW_BELLO1";
					break;
				case 6:
					_name = "Player_SW_MIRA1";
					break;
				case 7:
					_name = "Player_SW_PAUL1";
					break;
				case 8:
					_name = string.Empty;
					break;
				default:
					break;
			}
			return _name;
		}
	}

	/// <summary>
	/// The level is halved with integer division before the float multiply. For jett at level 5: 5
	/// / 2 = 2, so 24 + 2 * 0.5 = 25. CarId.badJett reads the tony row, and a car id outside the
	/// listed cases returns 0.
	/// </summary>
	public float PlayerFuel {
		get {
			float PF = 0;
			switch(OnTheRunGameplay.Instance.CurrentCarId) {
				case OnTheRunGameplay.CarId.jett:
					PF = jettFuel[0] + (PlayerLevel / 2) * jettFuel[1];
					break;
				case OnTheRunGameplay.CarId.dizzy:
					PF = dizzyFuel[0] + (PlayerLevel / 2) * dizzyFuel[1];
					break;
				case OnTheRunGameplay.CarId.donnie:
					PF = donnieFuel[0] + (PlayerLevel / 2) * donnieFuel[1];
					break;
				case OnTheRunGameplay.CarId.jerome:
					PF = jeromeFuel[0] + (PlayerLevel / 2) * jeromeFuel[1];
					break;
				case OnTheRunGameplay.CarId.albert:
					PF = albertFuel[0] + (PlayerLevel / 2) * albertFuel[1];
					break;
				case OnTheRunGameplay.CarId.bello:
					PF = belloFuel[0] + (PlayerLevel / 2) * belloFuel[1];
					break;
				case OnTheRunGameplay.CarId.mira:
					PF = miraFuel[0] + (PlayerLevel / 2) * miraFuel[1];
					break;
				case OnTheRunGameplay.CarId.paul:
					PF = paulFuel[0] + (PlayerLevel / 2) * paulFuel[1];
					break;
				case OnTheRunGameplay.CarId.badJett:
					PF = tonyFuel[0] + (PlayerLevel / 2) * tonyFuel[1];
					break;
			}
			return PF;
		}
	}

	/// <summary>
	/// Returns {tier, price}. Levels 0 to 4 give tier 1 and the formula price; levels 5 to 9 give
	/// tier 2 and a table price. From level 10 up neither branch runs, so the result is {0,
	/// 99999999}, and an unlisted car id leaves {0, 0}.
	/// </summary>
	public int[] PlayerUpgradePrice {
		get {
			int[] PU = new int[2];
			int price = 99999999;
			int playerLevel = PlayerLevel;

            // Read once per call; only the exact string "low" selects the discounted prices. A
            // null return would throw a NullReferenceException at the first Equals call.
            string priceType = OnTheRunDataLoader.Instance.GetPriceType();

			switch(OnTheRunGameplay.Instance.CurrentCarId) {
				case OnTheRunGameplay.CarId.jett:
					if (playerLevel < 5) {
						price = jettUpgrade[0] + (playerLevel) * jettUpgrade[1];
						PU[0] = 1;

                        // Low pricing keeps 60% of the tier-1 price, and Convert.ToInt32 rounds
                        // the double to the nearest integer. For jett at level 2: 700 + 2 * 600 =
                        // 1900, which becomes 1140.
                        if (priceType.Equals("low"))
                        {
                            price = Convert.ToInt32(price * 0.6);
                           
                        }
					} else if (playerLevel < 10) {
                        if (priceType.Equals("low"))
                        {
                            // Level 7 reads index 2: 4 at the low price, or 9 from the _d row
                            // otherwise.
                            price = jettUpgrade_l[playerLevel - 5];
                        }
                        else
                        {
                            price = jettUpgrade_d[playerLevel - 5];
                        }
						PU[0] = 2;
					}
					PU[1] = price;
					break;
				// Same layout as the jett case, with the dizzy rows; each car below repeats it
				// with its own tables.
				case OnTheRunGameplay.CarId.dizzy:
					if (playerLevel < 5) {
						price = dizzyUpgrade[0] + (playerLevel) * dizzyUpgrade[1];
						PU[0] = 1;

                        if (priceType.Equals("low"))
                        {
                            price = Convert.ToInt32(price * 0.6);
                           
                        }
					} else if (playerLevel < 10) {
                        if (priceType.Equals("low"))
                        {
                            price = dizzyUpgrade_l[playerLevel - 5];
                        }
                        else
                        {
                            price = dizzyUpgrade_d[playerLevel - 5];
                        }
						PU[0] = 2;
					}
					PU[1] = price;
					break;
				case OnTheRunGameplay.CarId.donnie:
					if (playerLevel < 5) {
						price = donnieUpgrade[0] + (playerLevel) * donnieUpgrade[1];
						PU[0] = 1;

                        if (priceType.Equals("low"))
                        {
                            price = Convert.ToInt32(price * 0.6);
                           
                        }
					} else if (playerLevel < 10) {
                        if (priceType.Equals("low"))
                        {
                            price = donnieUpgrade_l[playerLevel - 5];
                        }
                        else
                        {
                            price = donnieUpgrade_d[playerLevel - 5];
                        }
						PU[0] = 2;
					}
					PU[1] = price;
					break;
				case OnTheRunGameplay.CarId.jerome:
					if (playerLevel < 5) {
						price = jeromeUpgrade[0] + (playerLevel) * jeromeUpgrade[1];
						PU[0] = 1;

                        if (priceType.Equals("low"))
                        {
                            price = Convert.ToInt32(price * 0.6);
                           
                        }
					} else if (playerLevel < 10) {
                        if (priceType.Equals("low"))
                        {
                            price = jeromeUpgrade_l[playerLevel - 5];
                        }
                        else
                        {
                            price = jeromeUpgrade_d[playerLevel - 5];
                        }

						PU[0] = 2;
					}
					PU[1] = price;
					break;
				case OnTheRunGameplay.CarId.albert:
					if (playerLevel < 5) {
						price = albertUpgrade[0] + (playerLevel) * albertUpgrade[1];
						PU[0] = 1;

                        if (priceType.Equals("low"))
                        {
                            price = Convert.ToInt32(price * 0.6);
                           
                        }
					} else if (playerLevel < 10) {
                        if (priceType.Equals("low"))
                        {
                            price = albertUpgrade_l[playerLevel - 5];
                        }
                        else
                        {
						    price = albertUpgrade_d[playerLevel - 5];
                        }
						PU[0] = 2;
					}
					PU[1] = price;
					break;
                case OnTheRunGameplay.CarId.bello:
                    if (playerLevel < 5)
                    {
                        price = belloUpgrade[0] + (playerLevel) * belloUpgrade[1];
                        PU[0] = 1;

                        if (priceType.Equals("low"))
                        {
                            price = Convert.ToInt32(price * 0.6);
                           
                        }
                    }
                    else if (playerLevel < 10)
                    {
                        if (priceType.Equals("low"))
                        {
                            price = belloUpgrade_l[playerLevel - 5];
                        }
                        else
                        {
                            price = belloUpgrade_d[playerLevel - 5];
                        }
                        PU[0] = 2;
                    }
                    PU[1] = price;
                    break;
				case OnTheRunGameplay.CarId.mira:
					if (playerLevel < 5) {
						price = miraUpgrade[0] + (playerLevel) * miraUpgrade[1];
						PU[0] = 1;

                        if (priceType.Equals("low"))
                        {
                            price = Convert.ToInt32(price * 0.6);
                           
                        }
					} else if (playerLevel < 10) {
                        if (priceType.Equals("low"))
                        {
                            price = miraUpgrade_l[playerLevel - 5];
                        }
                        else
                        {
                            price = miraUpgrade_d[playerLevel - 5];
                        }
						PU[0] = 2;
					}
					PU[1] = price;
					break;
				case OnTheRunGameplay.CarId.paul:
					if (playerLevel < 5) {
						price = paulUpgrade[0] + (playerLevel) * paulUpgrade[1];
						PU[0] = 1;

                        if (priceType.Equals("low"))
                        {
                            price = Convert.ToInt32(price * 0.6);
                           
                        }
					} else if (playerLevel < 10) {
                        if (priceType.Equals("low"))
                        {
                            price = paulUpgrade_l[playerLevel - 5];
                        }
                        else
                        {
                            price = paulUpgrade_d[playerLevel - 5];
                        }
						PU[0] = 2;
					}
					PU[1] = price;
					break;
				// CarId.badJett uses the tony rows, as in PlayerFuel and PlayerAttack.
				case OnTheRunGameplay.CarId.badJett:
					if (playerLevel < 5) {
						price = tonyUpgrade[0] + (playerLevel) * tonyUpgrade[1];
						PU[0] = 1;

                        if (priceType.Equals("low"))
                        {
                            price = Convert.ToInt32(price * 0.6);
                           
                        }
					} else if (playerLevel < 10) {
                        if (priceType.Equals("low"))
                        {
                            price = tonyUpgrade_l[playerLevel - 5];
                        }
                        else
                        {
                            price = tonyUpgrade_d[playerLevel - 5];
                        }
						PU[0] = 2;
					}
					PU[1] = price;
					break;
			}
			return PU;
		}
	}

	/// <summary>
	/// Uses the same per-two-levels formula as PlayerFuel, then divides by 5. Jett at level 4 gives
	/// 6 + 2 * 2 = 10, returned as 2. An unlisted car id returns 0.
	/// </summary>
	public float PlayerAttack {
		get {
			float PA = 0;
			switch(OnTheRunGameplay.Instance.CurrentCarId) {
				case OnTheRunGameplay.CarId.jett:
					PA = jettAtt[0] + (PlayerLevel / 2) * jettAtt[1];
					break;
				case OnTheRunGameplay.CarId.dizzy:
					PA = dizzyAtt[0] + (PlayerLevel / 2) * dizzyAtt[1];
					break;
				case OnTheRunGameplay.CarId.donnie:
					PA = donnieAtt[0] + (PlayerLevel / 2) * donnieAtt[1];
					break;
				case OnTheRunGameplay.CarId.jerome:
					PA = jeromeAtt[0] + (PlayerLevel / 2) * jeromeAtt[1];
					break;
				case OnTheRunGameplay.CarId.albert:
					PA = albertAtt[0] + (PlayerLevel / 2) * albertAtt[1];
					break;
				case OnTheRunGameplay.CarId.bello:
					PA = belloAtt[0] + (PlayerLevel / 2) * belloAtt[1];
					break;
				case OnTheRunGameplay.CarId.mira:
					PA = miraAtt[0] + (PlayerLevel / 2) * miraAtt[1];
					break;
				case OnTheRunGameplay.CarId.paul:
					PA = paulAtt[0] + (PlayerLevel / 2) * paulAtt[1];
					break;
				case OnTheRunGameplay.CarId.badJett:
					PA = tonyAtt[0] + (PlayerLevel / 2) * tonyAtt[1];
					break;
			}
			return PA / 5;
		}
	}

	/// <summary>
	/// Picks the row from the OnTheRunEnvironment component on the gameplay object. Europe4, NY4
	/// and USA4 return the static array itself, so writing into the result changes it for later
	/// calls. Every other environment returns a new array of four zeros.
	/// </summary>
	public float[] BossAttack {
		get {
			float[] BA = new float[4];
			switch(OnTheRunGameplay.Instance.GetComponent<OnTheRunEnvironment>().currentEnvironment) {
				case OnTheRunEnvironment.Environments.Europe4:			//boss1
					BA = boss1Att;
					break;
				case OnTheRunEnvironment.Environments.NY4:				//boss3
					BA = boss3Att;
					break;
				case OnTheRunEnvironment.Environments.USA4:				//boss4
					BA = boss4Att;
					break;
			}

			return BA;
		}
	}

	/// <summary>
	/// Writes the streak. It must follow the same rules as SignedDays so that the reward shown
	/// matches the day stored. Calling it twice on the same day changes nothing, because no branch
	/// matches when the day and the year are the same.
	/// </summary>
	public void Sign() {
		if (PlayerPrefs.HasKey("sign_date")) {
			lastSignedDay = Convert.ToDateTime(PlayerPrefs.GetString("sign_date")).DayOfYear;
			lastSignedYear = Convert.ToDateTime(PlayerPrefs.GetString("sign_date")).Year;
			nowDay = DateTime.Now.DayOfYear;
			nowYear = DateTime.Now.Year;
			// Yesterday within the same year: the count steps up to at most 7, then wraps to 1,
			// and today's timestamp replaces the stored one.
			if (nowDay == lastSignedDay + 1 && nowYear == lastSignedYear) {
				if (PlayerPrefs.GetInt("signed_days", 0) < 7) {
					PlayerPrefs.SetInt("signed_days", PlayerPrefs.GetInt("signed_days", 0) + 1);
				} else {
					PlayerPrefs.SetInt("signed_days", 1);
				}
				// Stores the full current timestamp, but only its day of year and year are read
				// back.
				PlayerPrefs.SetString("sign_date", DateTime.Now.ToString());
			} else if (nowDay == 1 && (lastSignedDay == (DateTime.IsLeapYear(lastSignedYear) ? 366 : 365)) && (nowYear == lastSignedYear + 1)) {
				if (PlayerPrefs.GetInt("signed_days", 0) < 7) {
					PlayerPrefs.SetInt("signed_days", PlayerPrefs.GetInt("signed_days", 0) + 1);
				} else {
					PlayerPrefs.SetInt("signed_days", 1);
				}
				PlayerPrefs.SetString("sign_date", DateTime.Now.ToString());
			} else if (nowDay != lastSignedDay || nowYear != lastSignedYear) {
				PlayerPrefs.SetInt("signed_days", 1);
				PlayerPrefs.SetString("sign_date", DateTime.Now.ToString());
			}
		} else {
			// First sign ever: with no stored date, the streak starts at day 1.
			PlayerPrefs.SetInt("signed_days", 1);
			PlayerPrefs.SetString("sign_date", DateTime.Now.ToString());
		}
	}

	/// <summary>
	/// Maps a streak day from SignedDays to the reward types to hand out; 0 and anything outside 1
	/// to 7 return null. Day 7 depends on ownership: the props5_donnie award while donnie is
	/// unowned, and a diamond award once donnie is owned.
	/// </summary>
	public SuperWingsMissionManager.swMissionAward[] GiftTypeForSign(int signDays) {
		if (signDays == 0) {
			return null;
		} else if (signDays == 1) {
			return giftTypeForSign1;
		} else if (signDays == 2) {
			return giftTypeForSign2;
		} else if (signDays == 3) {
			return giftTypeForSign3;
		} else if (signDays == 4) {
			return giftTypeForSign4;
		} else if (signDays == 5) {
			return giftTypeForSign5;
		} else if (signDays == 6) {
			return giftTypeForSign6;
		} else if (signDays == 7) {
			playerData = PlayerPersistentData.Instance.GetPlayerData(OnTheRunGameplay.CarId.donnie);
			if (!playerData.owned) {
				return giftTypeForSign7_1;
			} else {
				return giftTypeForSign7_2;
			}
		} else {
			return null;
		}
	}

	/// <summary>
	/// Read this with the same signDays as GiftTypeForSign so the two arrays line up. Both methods
	/// check donnie ownership separately, so they agree only if ownership does not change between
	/// the two calls.
	/// </summary>
	public int[] GiftAmtForSign(int signDays) {
		if (signDays == 0) {
			return null;
		} else if (signDays == 1) {
			return giftAmtForSign1;
		} else if (signDays == 2) {
			return giftAmtForSign2;
		} else if (signDays == 3) {
			return giftAmtForSign3;
		} else if (signDays == 4) {
			return giftAmtForSign4;
		} else if (signDays == 5) {
			return giftAmtForSign5;
		} else if (signDays == 6) {
			return giftAmtForSign6;
		} else if (signDays == 7) {
			playerData = PlayerPersistentData.Instance.GetPlayerData(OnTheRunGameplay.CarId.donnie);
			if (!playerData.owned) {
				return giftAmtForSign7_1;
			} else {
				return giftAmtForSign7_2;
			}
		} else {
			return null;
		}
	}

	/// <summary>
	/// For each listed character, checks whether one stage is unlocked through OnTheRunGameplay. If
	/// that stage is still locked, it returns the stage just before it; otherwise it returns None.
	/// For example, donnie with Europe3 locked returns Europe2. Characters not listed, such as jett
	/// and badJett, get None.
	/// </summary>
	public OnTheRunEnvironment.Environments CanByThisCharacterUseDiamonds(OnTheRunGameplay.CarId CharacterToBuy) {


		if (CharacterToBuy == OnTheRunGameplay.CarId.dizzy) {
			if (!OnTheRunGameplay.Instance.isLevelUnlocked(OnTheRunGameplay.Instance.EnvironmentIdx(OnTheRunEnvironment.Environments.Europe2))) {
				return OnTheRunEnvironment.Environments.Europe1;
			} else {
				return OnTheRunEnvironment.Environments.None;
			}
		}
		

		if (CharacterToBuy == OnTheRunGameplay.CarId.donnie) {
			if (!OnTheRunGameplay.Instance.isLevelUnlocked(OnTheRunGameplay.Instance.EnvironmentIdx(OnTheRunEnvironment.Environments.Europe3))) {
				return OnTheRunEnvironment.Environments.Europe2;
			} else {
				return OnTheRunEnvironment.Environments.None;
			}
		}
		

		if (CharacterToBuy == OnTheRunGameplay.CarId.jerome) {
			if (!OnTheRunGameplay.Instance.isLevelUnlocked(OnTheRunGameplay.Instance.EnvironmentIdx(OnTheRunEnvironment.Environments.Europe4))) {
				return OnTheRunEnvironment.Environments.Europe3;
			} else {
				return OnTheRunEnvironment.Environments.None;
			}
		}
		

		if (CharacterToBuy == OnTheRunGameplay.CarId.albert) {
			if (!OnTheRunGameplay.Instance.isLevelUnlocked(OnTheRunGameplay.Instance.EnvironmentIdx(OnTheRunEnvironment.Environments.Asia2))) {
				return OnTheRunEnvironment.Environments.Asia1;
			} else {
				return OnTheRunEnvironment.Environments.None;
			}
		}
		

		if (CharacterToBuy == OnTheRunGameplay.CarId.bello) {
			if (!OnTheRunGameplay.Instance.isLevelUnlocked(OnTheRunGameplay.Instance.EnvironmentIdx(OnTheRunEnvironment.Environments.Asia4))) {
				return OnTheRunEnvironment.Environments.Asia3;
			} else {
				return OnTheRunEnvironment.Environments.None;
			}
		}
		

		if (CharacterToBuy == OnTheRunGameplay.CarId.mira) {
			if (!OnTheRunGameplay.Instance.isLevelUnlocked(OnTheRunGameplay.Instance.EnvironmentIdx(OnTheRunEnvironment.Environments.NY2))) {
				return OnTheRunEnvironment.Environments.NY1;
			} else {
				return OnTheRunEnvironment.Environments.None;
			}
		}
		

		if (CharacterToBuy == OnTheRunGameplay.CarId.paul) {
			if (!OnTheRunGameplay.Instance.isLevelUnlocked(OnTheRunGameplay.Instance.EnvironmentIdx(OnTheRunEnvironment.Environments.NY4))) {
				return OnTheRunEnvironment.Environments.NY3;
			} else {
				return OnTheRunEnvironment.Environments.None;
			}
		}  

		return OnTheRunEnvironment.Environments.None;
	}

	/// <summary>
	/// Returns false for any character already owned, and true outright for dizzy, donnie and
	/// jerome. Albert, bello, mira and paul need Europe2, Europe3, Europe4 and Asia1 unlocked,
	/// respectively. Any other id returns false.
	/// </summary>
	public bool CanByThisCharacterUseRMB(OnTheRunGameplay.CarId CharacterToBuy) {
		playerData = PlayerPersistentData.Instance.GetPlayerData(CharacterToBuy);
		if (playerData.owned) {
			return false;
		}

		if (CharacterToBuy == OnTheRunGameplay.CarId.dizzy) {
			return true;
		}

		if (CharacterToBuy == OnTheRunGameplay.CarId.donnie) {
			return true;
		}

		if (CharacterToBuy == OnTheRunGameplay.CarId.jerome) {
			return true;
		}

		if (CharacterToBuy == OnTheRunGameplay.CarId.albert) {
			return OnTheRunGameplay.Instance.isLevelUnlocked(OnTheRunGameplay.Instance.EnvironmentIdx(OnTheRunEnvironment.Environments.Europe2));
		}

		if (CharacterToBuy == OnTheRunGameplay.CarId.bello) {
			return OnTheRunGameplay.Instance.isLevelUnlocked(OnTheRunGameplay.Instance.EnvironmentIdx(OnTheRunEnvironment.Environments.Europe3));
		}

		if (CharacterToBuy == OnTheRunGameplay.CarId.mira) {
			return OnTheRunGameplay.Instance.isLevelUnlocked(OnTheRunGameplay.Instance.EnvironmentIdx(OnTheRunEnvironment.Environments.Europe4));
		}

		if (CharacterToBuy == OnTheRunGameplay.CarId.paul) {
			return OnTheRunGameplay.Instance.isLevelUnlocked(OnTheRunGameplay.Instance.EnvironmentIdx(OnTheRunEnvironment.Environments.Asia1));
		}

		return false;
	}

	/// <summary>
	/// Passing None, or no argument, judges from PlayerMaxEnviroment, which never returns None.
	/// </summary>
	public ProductManager.ProductId GetRecommandPack(OnTheRunEnvironment.Environments judgeEnviroment = OnTheRunEnvironment.Environments.None) {
		if (judgeEnviroment == OnTheRunEnvironment.Environments.None) {
			judgeEnviroment = PlayerMaxEnviroment;
		}
		// Stages are grouped so a region's fourth stage counts with the next region: Europe1 to
		// Europe3 check jerome, Asia1 to Asia3 plus Europe4 check bello, and NY1 to NY3 plus Asia4
		// check paul. The final branch covers NY4, the USA stages and any other value. An unowned
		// character selects diamond2, diamond3 or diamond4; an owned one falls through to
		// diamond1.
		if (judgeEnviroment == OnTheRunEnvironment.Environments.Europe1 || judgeEnviroment == OnTheRunEnvironment.Environments.Europe2 || judgeEnviroment == OnTheRunEnvironment.Environments.Europe3) {
			playerData = PlayerPersistentData.Instance.GetPlayerData(OnTheRunGameplay.CarId.jerome);
			if (!playerData.owned) {
				return ProductManager.ProductId.diamond2;
			}
		} else if (judgeEnviroment == OnTheRunEnvironment.Environments.Asia1 || judgeEnviroment == OnTheRunEnvironment.Environments.Asia2 || judgeEnviroment == OnTheRunEnvironment.Environments.Asia3 || judgeEnviroment == OnTheRunEnvironment.Environments.Europe4) {
			playerData = PlayerPersistentData.Instance.GetPlayerData(OnTheRunGameplay.CarId.bello);
			if (!playerData.owned) {
				return ProductManager.ProductId.diamond3;
			}
		} else if (judgeEnviroment == OnTheRunEnvironment.Environments.NY1 || judgeEnviroment == OnTheRunEnvironment.Environments.NY2 || judgeEnviroment == OnTheRunEnvironment.Environments.NY3 || judgeEnviroment == OnTheRunEnvironment.Environments.Asia4) {
			playerData = PlayerPersistentData.Instance.GetPlayerData(OnTheRunGameplay.CarId.paul);
			if (!playerData.owned) {
				return ProductManager.ProductId.diamond4;
			}
		} else {
			if (!PlayerPersistentData.Instance.GetPlayerData(OnTheRunGameplay.CarId.paul).owned) {
				return ProductManager.ProductId.diamond4;
			}
		}
		return ProductManager.ProductId.diamond1;
	}

	/// <summary>
	/// True whenever the pack chosen for the player's highest stage is anything other than
	/// diamond1, that is, when the character tied to that stage group is not yet owned.
	/// </summary>
	public bool hasNewPackageRecommand() {
		if (GetRecommandPack(OnTheRunEnvironment.Environments.None) == ProductManager.ProductId.diamond1) {
			return false;
		} else {
			return true;
		}
	}

	/// <summary>
	/// Asserts that no other instance is registered before taking the static slot, so a second live
	/// component trips the assert.
	/// </summary>
	void Awake() {
		Asserts.Assert(null == instance);
		instance = this;
	}

	/// <summary>
	/// Clears the slot only after asserting that this object is the one registered.
	/// </summary>
	void OnDestroy() {
		Asserts.Assert(this == instance);
		instance = null;
	}
}
