#pragma warning disable 618
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;

public partial class DzialPersonalny : MonoBehaviour
{
    /// <summary>
    /// Returns false as soon as one entry in AAAAB is on the current shift, at the station
    /// nowyczyzatrudieniony and not in training; with an empty AAAAB a hire is always possible.
    /// </summary>
    bool CzyJestMozliwoscZatrudnienia(string nowyczyzatrudieniony)
    {
        foreach (Zatrudniony zatrudniony in AAAAB)
        {
            if (zatrudniony.idStanowiska == PanelLiczniki.BAB.ABBB && zatrudniony.typStanowiska == nowyczyzatrudieniony && !zatrudniony.pracownikDane.zatrudniony)
            {
                return false;
            }
        }
        return true;
    }

    void Start()
    {
        // Surname and given name alternate in one list, so the word count must stay even; an odd
        // count makes slowa[i + 1] read past the end on the last pair.
        string nazwiskaIImiona = "SMITH JAMES JOHNSON JOHN WILLIAMS ROBERT BROWN MICHAEL JONES WILLIAM MILLER DAVID DAVIS RICHARD GARCIA CHARLES RODRIGUEZ JOSEPH WILSON THOMAS MARTINEZ CHRISTOPHER ANDERSON DANIEL TAYLOR PAUL THOMAS MARK HERNANDEZ DONALD MOORE GEORGE MARTIN KENNETH JACKSON STEVEN THOMPSON EDWARD WHITE BRIAN LOPEZ RONALD LEE ANTHONY GONZALEZ KEVIN HARRIS JASON CLARK MATTHEW LEWIS GARY ROBINSON TIMOTHY WALKER JOSE PEREZ LARRY HALL JEFFREY YOUNG FRANK ALLEN SCOTT SANCHEZ ERIC WRIGHT STEPHEN KING ANDREW SCOTT RAYMOND GREEN GREGORY BAKER JOSHUA ADAMS JERRY NELSON DENNIS HILL WALTER RAMIREZ PATRICK CAMPBELL PETER MITCHELL HAROLD ROBERTS DOUGLAS CARTER HENRY PHILLIPS CARL EVANS ARTHUR TURNER RYAN TORRES ROGER PARKER JOE COLLINS JUAN EDWARDS JACK STEWART ALBERT FLORES JONATHAN MORRIS JUSTIN NGUYEN TERRY MURPHY GERALD RIVERA KEITH COOK SAMUEL ROGERS WILLIE MORGAN RALPH PETERSON LAWRENCE COOPER NICHOLAS REED ROY BAILEY BENJAMIN BELL BRUCE GOMEZ BRANDON KELLY ADAM HOWARD HARRY WARD FRED COX WAYNE DIAZ BILLY RICHARDSON STEVE WOOD LOUIS WATSON JEREMY BROOKS AARON BENNETT RANDY GRAY HOWARD JAMES EUGENE REYES CARLOS CRUZ RUSSELL HUGHES BOBBY PRICE VICTOR MYERS MARTIN LONG ERNEST FOSTER PHILLIP SANDERS TODD ROSS JESSE MORALES CRAIG POWELL ALAN SULLIVAN SHAWN RUSSELL CLARENCE ORTIZ SEAN JENKINS PHILIP GUTIERREZ CHRIS PERRY JOHNNY BUTLER EARL BARNES JIMMY FISHER ANTONIO HENDERSON DANNY COLEMAN BRYAN SIMMONS TONY PATTERSON LUIS JORDAN MIKE REYNOLDS STANLEY HAMILTON LEONARD GRAHAM NATHAN KIM DALE GONZALES MANUEL ALEXANDER RODNEY RAMOS CURTIS WALLACE NORMAN GRIFFIN ALLEN WEST MARVIN COLE VINCENT HAYES GLENN CHAVEZ JEFFERY GIBSON TRAVIS BRYANT JEFF ELLIS CHAD STEVENS JACOB MURRAY LEE FORD MELVIN MARSHALL ALFRED OWENS KYLE MCDONALD FRANCIS HARRISON BRADLEY RUIZ JESUS KENNEDY HERBERT WELLS FREDERICK ALVAREZ RAY WOODS JOEL MENDOZA EDWIN CASTILLO DON OLSON EDDIE WEBB RICKY WASHINGTON TROY TUCKER RANDALL FREEMAN BARRY BURNS ALEXANDER HENRY BERNARD VASQUEZ MARIO SNYDER LEROY SIMPSON FRANCISCO CRAWFORD MARCUS JIMENEZ MICHEAL PORTER THEODORE MASON CLIFFORD SHAW MIGUEL GORDON OSCAR WAGNER JAY HUNTER JIM ROMERO TOM HICKS CALVIN DIXON ALEX HUNT JON PALMER RONNIE ROBERTSON BILL BLACK LLOYD HOLMES TOMMY STONE LEON MEYER DEREK BOYD WARREN MILLS DARRELL WARREN JEROME FOX FLOYD ROSE LEO RICE ALVIN MORENO TIM SCHMIDT WESLEY PATEL GORDON FERGUSON DEAN NICHOLS GREG HERRERA JORGE MEDINA DUSTIN RYAN PEDRO FERNANDEZ DERRICK WEAVER DAN DANIELS LEWIS STEPHENS ZACHARY GARDNER COREY PAYNE HERMAN KELLEY MAURICE DUNN VERNON PIERCE ROBERTO ARNOLD CLYDE TRAN GLEN SPENCER HECTOR PETERS SHANE HAWKINS RICARDO GRANT SAM HANSEN RICK CASTRO LESTER HOFFMAN BRENT HART RAMON ELLIOTT CHARLIE CUNNINGHAM TYLER KNIGHT GILBERT BRADLEY GENE CARROLL MARC HUDSON REGINALD DUNCAN RUBEN ARMSTRONG BRETT BERRY ANGEL ANDREWS NATHANIEL JOHNSTON RAFAEL RAY LESLIE LANE EDGAR RILEY MILTON CARPENTER RAUL PERKINS BEN AGUILAR CHESTER SILVA CECIL RICHARDS DUANE WILLIS FRANKLIN MATTHEWS ANDRE CHAPMAN ELMER LAWRENCE BRAD GARZA GABRIEL VARGAS RON WATKINS MITCHELL WHEELER ROLAND LARSON ARNOLD CARLSON HARVEY HARPER JARED GEORGE ADRIAN GREENE KARL BURKE CORY GUZMAN CLAUDE MORRISON ERIK MUNOZ DARRYL JACOBS JAMIE OBRIEN NEIL LAWSON JESSIE FRANKLIN CHRISTIAN LYNCH JAVIER BISHOP FERNANDO CARR CLINTON SALAZAR TED AUSTIN MATHEW MENDEZ TYRONE GILBERT DARREN JENSEN LONNIE WILLIAMSON LANCE MONTGOMERY CODY HARVEY JULIO OLIVER KELLY HOWELL KURT DEAN ALLAN HANSON NELSON WEBER GUY GARRETT CLAYTON SIMS HUGH BURTON MAX FULLER DWAYNE SOTO DWIGHT MCCOY ARMANDO WELCH FELIX CHEN JIMMIE SCHULTZ EVERETT WALTERS JORDAN REID IAN FIELDS WALLACE WALSH KEN LITTLE BOB FOWLER JAIME BOWMAN CASEY DAVIDSON ALFREDO MAY ALBERTO DAY DAVE SCHNEIDER IVAN NEWMAN JOHNNIE BREWER SIDNEY LUCAS BYRON HOLLAND JULIAN WONG ISAAC BANKS MORRIS SANTOS CLIFTON CURTIS WILLARD PEARSON DARYL DELGADO ROSS VALDEZ VIRGIL PENA ANDY RIOS MARSHALL DOUGLAS SALVADOR SANDOVAL PERRY BARRETT KIRK HOPKINS SERGIO KELLER MARION GUERRERO TRACY STANLEY SETH BATES KENT ALVARADO TERRANCE BECK RENE ORTEGA EDUARDO WADE TERRENCE ESTRADA ENRIQUE CONTRERAS FREDDIE BARNETT WADE";
        string[] slowa = nazwiskaIImiona.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // Each step takes one pair, so BBAAB and ABAAB always get the same number of entries, and
        // an index that is valid in one is valid in the other.
        for (int i = 0; i < slowa.Length; i += 2)
        {
            // pierwsza litera zostaje wielka, reszta malymi
            BBAAB.Add(slowa[i][0] + slowa[i].Substring(1).ToLower());
            ABAAB.Add(slowa[i + 1][0] + slowa[i + 1].Substring(1).ToLower());
        }
        // The casting price is parsed from the first child's Text, so that label must hold a plain
        // integer; any other text makes Convert.ToInt32 throw and the rest of Start never runs.
        AAABB = Convert.ToInt32(ABBAB.gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text);
        BAABB = 10;
        BBBB = new List<PracownikDane>();
        BBAB = this;
        // The tab is set to 0 before the price label on BABBB is read and before the employees are
        // added, so the screen starts on the first tab.
        Zmiana(0);
        // The price is read from the second child of BABBB, so the child order in the hierarchy
        // has to match these indexes.
        ABBBB = Convert.ToInt32(BABBB.transform.GetChild(1).gameObject.GetComponent<Text>().text);
        BBBBB = new PracownikDane[3];
        DodajZatrudnionychPracownikow(true);
        // UpdateCoSekunde is found by name, so renaming that method silently stops the one-second
        // updates.
        InvokeRepeating("UpdateCoSekunde", 0f, 1f);
        StartCoroutine(OtworzNiewidocznyDzialPersonalny());
    }

    // Repeats DzialPersonalny.cs's WyswietlPracownikow (one copy per member); its body does PrzyciskiZatrudnij's job.
#if BB_OBFUSCATOR_DECOYS
    /// <summary>
    /// For inactive recruits the button is locked and the label shows the region-manager text; for
    /// active ones BABBB is hidden and AABBB shown.
    /// </summary>
    public void WyswietlPracownikow()
    {
        foreach (Pracownik zawodowiec in ABBB)
        {
            if (!zawodowiec.aktywny)
            {
                zawodowiec.przyciskZatrudnij.interactable = false;
                zawodowiec.tekstPrzycisku.text = Tlumaczenia.instancja.Tlumaczenie("panel_region_menedzera", null);
            }
            else
            {
                BABBB.SetActive(false);
                AABBB.SetActive(true);
                if (ABBBB <= Gra.abs.B)
                {
                    zawodowiec.przyciskZatrudnij.interactable = true;

                }
                else
                {
                    zawodowiec.przyciskZatrudnij.interactable = true;

                }
            }
        }
    }
#endif

    /// <summary>
    /// The counter starts at 1 while tabs are numbered from 0, so the image at position A + 1 in
    /// BAABAB is the one animated.
    /// </summary>
    public void PodswietlTloZakladki()
    {
        int licznik = 1;
        foreach (Image tlo in BAABAB)
        {
            if (licznik == A)
            {
                StartCoroutine(PulsacjaG(tlo));
            }
            licznik++;
        }
    }

    /// <summary>
    /// Casting without an ad charges AAABB crystals, the price read in Start, and shows it in
    /// red; casting for an ad shows the ad instead, with no charge.
    /// </summary>
    public void RozpocznijCasting(bool zaReklame)
    {
        if (!zaReklame)
        {
            Gra.abs.PayWithCrystals(AAABB, false, false);
            AnimacjaPlatnosci.Instance.WlaczAnimacje(AAABB.ToString(), Color.red, false);
        }
        else
        {
            Reklamy.Instance.WyswietlReklame();
        }
        // New recruits are drawn before WyswietlPracownikow, so the candidates shown are the fresh
        // draw.
        DodajNowychPracownikow();
        WyswietlPracownikow();
        StartCoroutine(slideAllDpt(null));
        // The event is only sent once the last stand is built, as the other OLD events.
        if (FunkcjeUnityAnalytics.Instance.WybudowanoOstatnieStanowisko())
        {
            Analytics.CustomEvent("Trying cast....");
        }
    }

    /// <summary>
    /// Only 0, 1 and 2 are handled; any other value still updates A but leaves the buttons and
    /// panels as they were.
    /// </summary>
    public void Zmiana(int Zakladka2)
    {
        A = Zakladka2;
        // The button of the open tab is disabled so it can't be pressed again, and only the
        // visible panel blocks raycasts, so hidden panels don't catch clicks.
        if (A == 0)
        {
            B.interactable = false;
            AB.interactable = true;

            BB.interactable = true;

            AAB.alpha = 1;
            AAB.blocksRaycasts = true;

            BAB.alpha = 0;
            BAB.blocksRaycasts = false;

            ABB.alpha = 0;
            ABB.blocksRaycasts = false;
            // All three panels are refreshed on every switch, not only the one made visible.
            Gra.abs.WczytajKomponentDlaWszystkichChild(AAB.gameObject);
            Gra.abs.WczytajKomponentDlaWszystkichChild(BAB.gameObject);
            Gra.abs.WczytajKomponentDlaWszystkichChild(ABB.gameObject);
        }
        else if (A == 1)
        {
            B.interactable = true;
            AB.interactable = false;

            BB.interactable = true;

            AAB.alpha = 0;
            AAB.blocksRaycasts = false;

            BAB.alpha = 1;
            BAB.blocksRaycasts = true;

            ABB.alpha = 0;
            ABB.blocksRaycasts = false;
            Gra.abs.WczytajKomponentDlaWszystkichChild(AAB.gameObject);
            Gra.abs.WczytajKomponentDlaWszystkichChild(BAB.gameObject);
            Gra.abs.WczytajKomponentDlaWszystkichChild(ABB.gameObject);
        } 
        else if (A == 2)
        {
            B.interactable = true;
            AB.interactable = true;

            BB.interactable = false;

            AAB.alpha = 0;
            AAB.blocksRaycasts = false;

            BAB.alpha = 0;
            BAB.blocksRaycasts = false;

            ABB.alpha = 1;
            ABB.blocksRaycasts = true;
            Gra.abs.WczytajKomponentDlaWszystkichChild(AAB.gameObject);
            Gra.abs.WczytajKomponentDlaWszystkichChild(BAB.gameObject);
            Gra.abs.WczytajKomponentDlaWszystkichChild(ABB.gameObject);
        }
    }
}
