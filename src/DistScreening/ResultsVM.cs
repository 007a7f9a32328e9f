/*
 * Holds the three class scores and the pupil collection computed in MainWindow, and turns each
 * score into a verdict text and a background brush for the Results window. Each text and brush
 * pair uses identical thresholds, so the two always agree. The properties are recomputed on every
 * read and raise no change notifications, so the scores must be set before the window binds to
 * them.
 */
using System.Windows.Media;

namespace DistScreening
{
    public class ResultsVM
    {
        /// <summary>
        /// This is the same collection MainWindow holds, so its rows already carry the computed
        /// scores and brushes.
        /// </summary>
        public PupilsVM Pupils { get; set; }
        /// <summary>
        /// Class score bands are 3 and above, 0 up to 3, -3 up to 0, and below -3. The default
        /// ratings of 3 give -0.857, which falls in the third band: the below-average text and an
        /// orange background.
        /// </summary>
        public float HodnoceniSkoly { get; set; }

        public string HodnoceniSkolyText
        {
            get
            {
                if (HodnoceniSkoly >= 3) return "Gratulujeme, tato třída má jako celek velmi dobré předpoklady z hlediska zvládání distanční výuky";
                if (HodnoceniSkoly >= 0 && HodnoceniSkoly < 3) return "Třída je podle všeho na distanční výuku připravena jako celek relativně dobře, neočekávají se zásadní problémy.";
                if (HodnoceniSkoly >= -3 && HodnoceniSkoly < 0) return "Třída je z hlediska připravenosti na distanční výuku spíše podprůměrná, dají se očekávat středně závažné problémy z hlediska efektivity.";
                return "Třída je připravena na distanční výuku výrazně podprůměrně, dají se očekávat výraznější problémy a je třeba věnovat velkou pozornost volbě metod a managementu třídy.";
            }
        }

        /// <summary>
        /// DarkGreen is used only for the top class band, whereas the other two scores use plain
        /// Green for their best band.
        /// </summary>
        public Brush PozadiSkola
        {
            get
            {
                if (HodnoceniSkoly >= 3) return Brushes.DarkGreen;
                if (HodnoceniSkoly >= 0 && HodnoceniSkoly < 3) return Brushes.Green;
                if (HodnoceniSkoly >= -3 && HodnoceniSkoly < 0) return Brushes.Orange;
                return Brushes.Red;

            }
        }

        /// <summary>
        /// Bands sit at 0.5 and -0.5 for both text and brush. The default ratings give about
        /// -0.140, which lands in the average band with an orange background.
        /// </summary>
        public float HodnoceniAktivniUceni { get; set; }
        public string HodnoceniAktivniUceniText
        {
            get
            {
                if (HodnoceniAktivniUceni >= 0.5) return "Třída je nadprůměrně připravena na výraznější nasazení metod aktivního učení (pravděpodobně nejen) při distační výuce. Můžete bez obav zařadit aktivity jako dlouhodobé týmové projekty, samostatná týmová práce žáků, příprava vlastní prezentace či videa, přispívání do diskuzního fora apod. Konkrétní nastavení bude samozřejmě záležet na dalších faktorech, ale většina žáků by měla být schopna efektivní samostatné práce i v případě vyšší kognitivní náročnosti úkolů.   ";
                if (HodnoceniAktivniUceni >= -0.5 && HodnoceniAktivniUceni < 0.5) return "Třída je na nasazení metod aktivního učení připravena průměrně. Je možné zařadit aktivity jako dlohodobé týmové projekty, samostatná týmová práce žáků, příprava vlastní prezentace či videa, přispívání do diskuzního fora apod. Je však třeba počítat s tím, že budou nutné větší zásahy a vedení ze strany vyučujícího, a nevolit úlohy příliš vysoké kognitivní obtížnosti.";
                return "Třída není dle výsledků modelu dobře připravena na výraznější nasazení metod aktivního učení. Realizace aktivit typu dlouhodobý týmový projekt, samostatná týmová práce žáků, příprava vlastní prezentace či videa, popř. přispívání do diskuzního fora může být  problematická a je u nich třeba počítat s nutností výrazných zásahů vyučující(ho). Rozhodně to neznamená, že je třeba se vyhnout všem aktivitám tohoto typu a realizovat pouze \"klasickou\" transmisivně pojatou výuku, je ale vhodné vzít podprůměrnou připravenost třídy na metody aktivního učení do úvahy a být v tomto směru opatrnější.";
            }
        }

        public Brush PozadiAktivniUceni
        {
            get
            {
                if (HodnoceniAktivniUceni >= 0.5) return Brushes.Green;
                if (HodnoceniAktivniUceni >= -0.5 && HodnoceniAktivniUceni < 0.5) return Brushes.Orange;
                return Brushes.Red;
            }
        }

        /// <summary>
        /// Bands sit at 1 and -1. The default ratings give about -0.979, just inside the balanced
        /// band. Lowering Cognitive by one point subtracts about 1.043 and moves the score into the
        /// red band, which leans toward asynchronous teaching.
        /// </summary>
        public float HodnoceniSyncAsync { get; set; }
        public string HodnoceniSyncAsyncText
        {
            get
            {
                if (HodnoceniSyncAsync >= 1) return "Pro tuto třídu je dle výsledků modelu vhodné pro dosažení větší efektivity preferovat synchronní výuku před výukou asynchronní. Dostatek synchronní výuky je třeba zvláště v případě, že chcete výrazněji uplatňovat metody aktivního učení. Neznamená to zcela se výhybat asynchronnímu přístupu, ale ve vzájemném mixu by bylo vhodné mít alespoň 70 % zastoupení výuky synchronní.";
                if (HodnoceniSyncAsync >= -1 && HodnoceniSyncAsync < 1) return "U této třídy by nastavení poměru mezi synchronní a asynchronní výukou nemělo mít zasadní vliv na efektivitu. Pokud budou obě formy přibližně v rovnováze, mělo by to být vyhovující. Obecně platí, že dostatek synchronní výuky je třeba zvláště v případě, že chcete výrazněji uplatňovat metody aktivního učení.";
                return "Výsledky modelu ukazují, že u této třídy je vhodné preferovat pro dosažení větší efektivity asynchronní formy výuky. To určitě neznamená, že by synchronní výuka neměla být zastoupena vůbec (je velmi důležitá zvláště v případě, že zařazujete výrazněji metody aktivního učení), není však vhodné ji preferovat nad asynchronní formou, která třídě může vyhovovat do určité míry lépe.";
            }
        }

        public Brush PozadiSyncAsync
        {
            get
            {
                if (HodnoceniSyncAsync >= 1) return Brushes.Green;
                if (HodnoceniSyncAsync >= -1 && HodnoceniSyncAsync < 1) return Brushes.Orange;
                return Brushes.Red;
            }
        }
    }
}
