/*
 * Maps each account type to its localized display name through an array filled once by the static
 * constructor.
 */
using System;

using CashFlowPlanner.Utils;

namespace CashFlowPlanner.Model
{
    public enum AccountType
    {
        NotSpecified,
        Cash,
        BankCard,
        BankAccount,
        ECommerceAccount,
        Composite,
        Other
    }

    public static class AccountTypeUtil
    {
        private static string[] allAccountTypes;
        static AccountTypeUtil()
        {
            // Indexed by numeric enum value, which works only while the members keep their default
            // values 0 through 6; a new member needs its own line below.
            allAccountTypes = new string[Enum.GetValues(typeof(AccountType)).GetLength(0)];

            allAccountTypes[(int)AccountType.NotSpecified] = "";
            // The strings are fetched once, on first use, so a later culture change isn't
            // reflected.
            allAccountTypes[(int)AccountType.Cash] = Res.Str(CultResources.STR_AccType_Cash);
            allAccountTypes[(int)AccountType.BankCard] = Res.Str(CultResources.STR_AccType_BankCard);
            allAccountTypes[(int)AccountType.BankAccount] = Res.Str(CultResources.STR_AccType_BankAccount);
            allAccountTypes[(int)AccountType.ECommerceAccount] = Res.Str(CultResources.STR_AccType_ECommerceAccount);
            allAccountTypes[(int)AccountType.Composite] = Res.Str(CultResources.STR_AccType_Composite);
            allAccountTypes[(int)AccountType.Other] = Res.Str(CultResources.STR_AccType_Other);
        }

        public static string AsString(AccountType accType)
        {
            return allAccountTypes[(int)accType];
        }

        public static string[] AllValues
        {
            // Returns the shared array itself, not a copy.
            get { return allAccountTypes; }
        }
    }
}
