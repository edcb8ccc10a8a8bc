<%@ WebService Language="C#" Class="ch.Lorririx.Talsatia.WebService.ReportService" %>
