/*
 * Drives the app from Home with text commands sent to the host (tap, type, item, child, back) and
 * checks the text screen each command returns. On that screen, list rows read "[index] text",
 * child rows read "[group.child] text", and group rows have a + or - after the index, which the
 * widening test reads as closed or opened. Each test calls Launch and then goes from the
 * abstracts, exhibitors or global search lists into detail pages. The exhibitor plan is loaded off
 * the UI thread, so that test polls host.Screen until the marker appears.
 */
using System.Threading;
using Xunit;

namespace JALDANIA.Tests
{
    /// <summary>
    /// Abstracts, exhibitors, the global search and the person page, from Home on the sample data.
    /// </summary>
    public class BrowseSearchTests : AppTestBase
    {
        /// <summary>
        /// Runs the commands in order and returns the screen left by the last one; with no commands
        /// it returns null.
        /// </summary>
        string Do(params string[] lines)
        {
            string screen = null;
            foreach (string line in lines)
                screen = host.Execute(line);
            return screen;
        }

        [Fact]
        public void AbstractsGroupByTrackNarrowAsTypedAndOpenDetail()
        {
            Launch();
            string screen = Do("tap homeAbstracts");
            // On the sample data Track A is group 0 and Track C is group 2, and both are closed
            // before any search.
            Assert.Contains("[0+] Track A: Basic and Translational Research", screen);
            Assert.Contains("[2+] Track C: Epidemiology and Prevention Research", screen);

            screen = Do("type search vaccine");
            // Typing filters at once: no abstract in Track C matches vaccine, so its group
            // disappears.
            Assert.DoesNotContain("Track C", screen);
            // The matched title is redrawn by the highlight branch, which lowercases it.
            Assert.Contains("[0.0] germline-targeting vaccine primes", screen);

            screen = Do("child abstDetailExpandableList 0 0");
            Assert.Contains("== AbstractDetailActivity", screen);
            Assert.Contains("AbstractTitle: Germline-targeting vaccine primes", screen);
        }

        [Fact]
        public void WideningTheAbstractSearchOpensTheGroupsThatComeBack()
        {
            Launch();
            // The narrow search leaves only Track A; widening it to "a" brings Track C back opened
            // (-) with its first abstract visible.
            string screen = Do("tap homeAbstracts", "type search vaccine", "type search a");
            Assert.Contains("[2-] Track C: Epidemiology and Prevention Research", screen);
            Assert.Contains("[2.0] prep uptake among adolescent", screen);

            Assert.Contains("[2+] Track C", Do("back"));
        }

        [Fact]
        public void AbstractDetailShowsItsFieldsAndOpensItsSession()
        {
            Launch();
            // The item command opens group 0 so that child 0 0 can be tapped; the detail fields
            // are checked by their view ids.
            string screen = Do("tap homeAbstracts", "item abstDetailExpandableList 0", "child abstDetailExpandableList 0 0");
            Assert.Contains("abstractTrack: Track A: Basic and Translational Research", screen);
            Assert.Contains("abstractCategory: A1 - HIV vaccines", screen);
            Assert.Contains("AbstractDetailInstitutions: Nordic Institute of Virology", screen);
            Assert.Contains("AbstractPresenter: Presented by Jonas Berg", screen);
            Assert.Contains("abstractNumber: THAA0101", screen);
            Assert.Contains("AbstractBody: Background: Broadly neutralising", screen);

            // The session button goes from the abstract to the session where it is presented.
            screen = Do("tap AbstractDetailButtonSession");
            Assert.Contains("== SessionDetailActivity", screen);
            Assert.Contains("TitleSession: Oral Abstracts: From Bench to Prevention", screen);
        }

        [Fact]
        public void ExhibitorsByNameFilterAndProfileShowsBoothOnPlan()
        {
            Launch();
            string screen = Do("tap homeExhibitors");
            // Rows read "booth | name" in name order; the regex checks that Acme, Beacon and the
            // start of the third name follow one another with their row indices.
            Assert.Matches("101 \\| Acme Diagnostics\\s+\\[1\\] 115 \\| Beacon Pharma\\s+\\[2\\] 204 \\| Community", screen);

            screen = Do("type search beacon");
            // The match is highlighted in the name, which the highlight shows in lower case.
            Assert.Contains("[0] 115 | beacon pharma", screen);
            Assert.DoesNotContain("Acme", screen);

            // Index 0 of the filtered list is Beacon, so Beacon's profile opens, and its title
            // adds the booth.
            screen = Do("item listExhibitor 0");
            Assert.Contains("== ExhibitorProfileActivity: Beacon Pharma - Booth #115", screen);
            // The plan is read off the UI thread.
            for (int i = 0; i < 50 && !screen.Contains("marker"); i++)
            {
                Thread.Sleep(100);
                screen = host.Screen();
            }
            Assert.Contains("EXHIBITION.png 500x500 marker 240,130", screen);
        }

        [Fact]
        public void GlobalSearchGroupsHitsAndOpensEachKind()
        {
            Launch();
            string screen = Do("tap homeSearch", "tap searchButton");
            // With nothing typed, tapping the button shows no result groups.
            Assert.DoesNotContain("Sessions (", screen);

            // The keyboard's search action runs the search.
            screen = Do("type txtSearchInput vaccine");
            Assert.Contains("[0.0] HIV Vaccine Trials: Where Next?", screen);
            Assert.Contains("[1.0] Germline-targeting vaccine", screen);
            Assert.Contains("[2.0] Lucia Vaccinelli", screen);

            // Results are grouped as sessions, abstracts and people, in that order, so children 0
            // 0, 1 0 and 2 0 open one hit of each kind; back returns to the results between them.
            Assert.Contains("TitleSession: HIV Vaccine Trials", Do("child expandableListView 0 0"));
            Assert.Contains("AbstractTitle: Germline-targeting", Do("back", "child expandableListView 1 0"));
            Assert.Contains("== LinkPeopleDetailActivity: Lucia Vaccinelli", Do("back", "child expandableListView 2 0"));

            // Emptied, the field changes nothing: the results stay.
            Assert.Contains("People (1)", Do("back", "type txtSearchInput ", "tap searchButton"));
        }

        [Fact]
        public void PersonPageOpensChairedAndPresentedSessions()
        {
            Launch();
            // Lucia Vaccinelli's page is reached through the people group of a global search; her
            // chaired and presented sessions are shown in separate lists.
            string screen = Do("tap homeSearch", "type txtSearchInput vaccine", "child expandableListView 2 0");
            Assert.Contains("[1] Workshop: Writing a Strong Abstract", screen);

            Assert.Contains("TitleSession: Workshop: Writing a Strong Abstract", Do("item itemChairedListView 1"));
            // Back returns to the person page, where the presented list can then be opened.
            screen = Do("back", "item itemPresentedListView 0");
            Assert.Contains("TitleSession: HIV Vaccine Trials: Where Next?", screen);
        }
    }
}
