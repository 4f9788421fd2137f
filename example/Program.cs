/*
 * Turns command-line arguments into one request to the service (the latest items of one kind and
 * category, a search, or a radio or TV guide), sends it through a client made from the key in the
 * first argument, and prints what the callback brings back. Run matches the argument shapes and
 * returns null when none fits. Await turns the callback into a task and bounds the wait with the
 * shared timeout. Main maps the outcome to an exit code: 0 for printed, 1 for no answer or a
 * rejected argument, 2 for usage.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace OpenNOSClient.Example
{
    /// <summary>
    /// Runs one job of the library from the command line and prints its result.
    /// </summary>
    public static class Program
    {
        private const string Usage =
            "usage: dotnet run --project example -- KEY latest article|audio|video CATEGORY\n" +
            "       dotnet run --project example -- KEY search QUERY\n" +
            "       dotnet run --project example -- KEY guide radio|tv [--start yyyy-MM-dd] [--end yyyy-MM-dd] [--channel CODE]";

        /// <summary>
        /// Await uses this limit for its wait, and Main uses it in the no-result message, so the
        /// message always reports the limit that was applied.
        /// </summary>
        private static readonly TimeSpan timeout = TimeSpan.FromSeconds(30);

        public static int Main(string[] args)
        {
            try
            {
                // Run returns null for arguments of no known shape, false for a timeout or a null
                // result, and true once something is printed.
                bool? answered = Run(args);
                if (answered == null)
                {
                    Console.Error.WriteLine(Usage);
                    return 2;
                }
                if (answered == false)
                {
                    Console.Error.WriteLine("No result from the service within {0} seconds", timeout.TotalSeconds);
                    return 1;
                }
                return 0;
            }
            catch (ArgumentException e)
            {
                // An empty key, or only one of the guide's dates.
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }

        /// <summary>
        /// Makes the one request that args ask for. Returns null on wrong usage, else whether the
        /// callback brought a result within the timeout.
        /// </summary>
        private static bool? Run(string[] args)
        {
            OpenNOSCategory category;
            // The category is parsed ignoring case, so "sport" and "SPORT" both match. An unknown
            // category, or a type other than the three cases, falls through the later checks to
            // the final null and so to the usage text.
            if (args.Length == 4 && args[1] == "latest" && Enum.TryParse(args[3], true, out category))
            {
                switch (args[2])
                {
                    case "article":
                        // One PrintItems serves all three kinds, since IEnumerable<T> is covariant
                        // and the callback's list can be passed as IEnumerable<BaseItem>.
                        return Await<IEnumerable<Article>>(callback => OpenNOSRestClient.Create(args[0]).GetLatestArticlesAsync(callback, category), PrintItems);
                    case "audio":
                        return Await<IEnumerable<Audio>>(callback => OpenNOSRestClient.Create(args[0]).GetLatestAudioAsync(callback, category), PrintItems);
                    case "video":
                        return Await<IEnumerable<Video>>(callback => OpenNOSRestClient.Create(args[0]).GetLatestVideoAsync(callback, category), PrintItems);
                }
            }
            if (args.Length == 3 && args[1] == "search")
            {
                return Await<SearchResult>(callback => OpenNOSRestClient.Create(args[0]).SearchContentAsync(callback, args[2]), PrintSearch);
            }
            // An odd length of three or more leaves the options after "guide radio|tv" in
            // name/value pairs. For example, 7 arguments give KEY guide tv --start D --end D, and
            // the loop reads i = 3 and 5, so args[i + 1] is always in range.
            if (args.Length >= 3 && args.Length % 2 == 1 && args[1] == "guide" && (args[2] == "radio" || args[2] == "tv"))
            {
                DateTime? start = null, end = null;
                string channel = null;
                for (int i = 3; i < args.Length; i += 2)
                {
                    DateTime date;
                    // Every value is tried as a date, but the result is used only for --start and
                    // --end. A malformed date after one of them reaches the else branch and gives
                    // the usage text. A repeated option keeps its last value.
                    bool isDate = DateTime.TryParseExact(args[i + 1], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
                    if (args[i] == "--start" && isDate)
                    {
                        start = date;
                    }
                    else if (args[i] == "--end" && isDate)
                    {
                        end = date;
                    }
                    else if (args[i] == "--channel")
                    {
                        channel = args[i + 1];
                    }
                    else
                    {
                        return null;
                    }
                }
                // A lone --start or --end is passed on as given; the library rejects it with an
                // ArgumentException, which Main reports.
                IOpenNOSRestClientAsync client = OpenNOSRestClient.Create(args[0]);
                return args[2] == "radio"
                    ? Await<IEnumerable<GuideResult>>(callback => client.GetRadioGuideAsync(callback, start, end, channel), PrintGuide)
                    : Await<IEnumerable<GuideResult>>(callback => client.GetTVGuideAsync(callback, start, end, channel), PrintGuide);
            }
            return null;
        }

        /// <summary>
        /// Makes the request, waits for its callback and prints what it brought. A null result, from a
        /// failed request or a reply without the asked member, counts as no answer.
        /// </summary>
        private static bool Await<T>(Action<OpenNOSRestClientAsync.OpenNOSRestCallback<T>> request, Action<T> print)
        {
            // SetResult serves as the callback, so the task completes whenever the library calls
            // back, possibly on another thread, while this thread blocks in Wait.
            var result = new TaskCompletionSource<T>();
            request(result.SetResult);
            // Wait returns false when the timeout passes first. The result is read only after a
            // completed wait, so it does not block.
            if (!result.Task.Wait(timeout) || result.Task.Result == null)
            {
                return false;
            }
            print(result.Task.Result);
            return true;
        }

        private static void PrintItems(IEnumerable<BaseItem> items)
        {
            foreach (BaseItem item in items)
            {
                // Prints the id, the publication time to the minute and the title on one line for
                // each item.
                Console.WriteLine("{0}  {1:yyyy-MM-dd HH:mm}  {2}", item.Id, item.Published, item.Title);
            }
        }

        private static void PrintSearch(SearchResult result)
        {
            foreach (Document document in result.Documents)
            {
                // The score is right-aligned in four columns and the item type is left-aligned in
                // seven, so the titles line up.
                Console.WriteLine("{0,4}  {1,-7}  {2}", document.Score, document.ItemType, document.Title);
            }
            // Prints the related tags on one line, for example "Related: begroting (3), politiek
            // (2)".
            Console.WriteLine("Related: " + string.Join(", ", result.Related.Select(related => related.Tag + " (" + related.Count + ")")));
        }

        private static void PrintGuide(IEnumerable<GuideResult> days)
        {
            foreach (GuideResult day in days)
            {
                Console.WriteLine("{0:yyyy-MM-dd}", day.Date);
                foreach (GuideItem item in day.GuideItems)
                {
                    // The channel name is padded to twelve characters so that the titles start in
                    // one column under each day's date.
                    Console.WriteLine("  {0:HH:mm}  {1,-12}  {2}", item.StartTime, item.ChannelName, item.Title);
                }
            }
        }
    }
}
