/*
 * Runs parameterized PostgreSQL selects through Npgsql, each through a single Fill helper that
 * loads one DataSet per call. Callers get exchange lists filtered by allowed segments, a segment's
 * mapped id and the full index data. Separately, it builds an empty table shaped like the
 * index-details report.
 */
using System;
using System.Data;
using FT.GenericBL;
using Npgsql;

namespace FT.TradingBL
{
    // The SegmentId of each segment in the exchanges table.
    public enum MarketSegment
    {
        RepurchaseAgreement = 5,
        LaddersIntraday = 6,
        Kase = 7,
        ClassA = 8
    }

    public enum ExColumns
    {
        vcLongDescription, vcShortDesc, vcToken, curValue, curHigh, curLow, curOpen, curYearlyHigh
    }

    public static class Reports
    {
        // The index-details report before any data: its columns, no rows.
        public static DataView GetIndexDetails()
        {
            DataTable dt = new DataTable();
            // GetNames orders the names by value, and these values follow declaration order, so
            // vcLongDescription comes first, followed by the two extra columns.
            foreach (string name in Enum.GetNames(typeof(ExColumns)))
            {
                dt.Columns.Add(name);
            }
            dt.Columns.Add("curPercentChange");
            dt.Columns.Add("nMultiplyingFactor");
            return dt.DefaultView;
        }
    }

    public static class CommonMethods
    {
        public static DataTable GetExchangeswithNormalSegmentId(string exchangesAllowed, bool allowedOnly, bool isMobile)
        {
            // When allowedOnly is false the where clause holds for every row. Otherwise the comma
            // list is cast to integers, so "5,7" keeps segments 5 and 7. A null list is sent as an
            // empty string.
            return GatewayManager.Fill(GenericConfigManager.ConnectionString,
                "select case when @mobile then vcShortName else vcExchange end as Exchange, nSegmentId as SegmentId from exchanges" +
                " where not @allowedOnly or nSegmentId = any(string_to_array(@allowed, ',')::int[]) order by nSegmentId",
                new NpgsqlParameter("mobile", isMobile), new NpgsqlParameter("allowedOnly", allowedOnly), new NpgsqlParameter("allowed", exchangesAllowed ?? "")).Tables[0];
        }

        public static int GetMappedMarketSegmentId(int segmentId)
        {
            // Reads the single column of the first returned row.
            return Convert.ToInt32(GatewayManager.Fill(GenericConfigManager.ConnectionString,
                "select nMappedSegmentId from exchanges where nSegmentId = @segmentId",
                new NpgsqlParameter("segmentId", segmentId)).Tables[0].Rows[0][0]);
        }
    }

    public static class GatewayManager
    {
        public static DataSet GetIndexData(string conString)
        {
            // Returns every column, with rows ordered by token.
            return Fill(conString, "select * from indexdata order by vcToken");
        }

        internal static DataSet Fill(string conString, string sql, params NpgsqlParameter[] parameters)
        {
            DataSet ds = new DataSet();
            // The adapter opens and closes the connection itself during Fill, and the using block
            // disposes it.
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(sql, conString))
            {
                // Parameters bind by name to the @ placeholders, and an empty array adds none.
                da.SelectCommand.Parameters.AddRange(parameters);
                // Each result set becomes one table, which is why callers read Tables[0].
                da.Fill(ds);
            }
            return ds;
        }
    }
}
