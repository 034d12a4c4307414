<?xml version="1.0" encoding="utf-8"?>
<!-- The rover drive's page: its state, and the forms that HttpPostHandler reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" />
  <xsl:template match="/AlleToState">
    <html>
      <head><title>VEX 6 Wheel Drive</title></head>
      <body>
        <h1>VEX 6 Wheel Drive</h1>
        <table>
          <tr><td>Enabled</td><td><xsl:value-of select="IsEnabled" /></td></tr>
          <tr><td>Distance between wheels</td><td><xsl:value-of select="DistanceBetweenWheels" /></td></tr>
          <tr><td>Left power</td><td><xsl:value-of select="runtimeStatistics/LeftPowerCurrent" /> (target <xsl:value-of select="runtimeStatistics/LeftPowerTarget" />)</td></tr>
          <tr><td>Right power</td><td><xsl:value-of select="runtimeStatistics/RightPowerCurrent" /> (target <xsl:value-of select="runtimeStatistics/RightPowerTarget" />)</td></tr>
          <tr><td>Left encoder</td><td><xsl:value-of select="runtimeStatistics/LeftEncoderCurrent" /> (target <xsl:value-of select="runtimeStatistics/LeftEncoderTarget" />)</td></tr>
          <tr><td>Right encoder</td><td><xsl:value-of select="runtimeStatistics/RightEncoderCurrent" /> (target <xsl:value-of select="runtimeStatistics/RightEncoderTarget" />)</td></tr>
          <tr><td>Time</td><td><xsl:value-of select="TimeStamp" /></td></tr>
        </table>

        <form method="post">
          <input type="submit" name="EnableDrive" value="Enable drive" />
          <input type="submit" name="DisableDrive" value="Disable drive" />
          <input type="submit" name="AllStop" value="All stop" />
        </form>

        <form method="post">
          Left power <input type="text" name="LeftPower" value="0" />
          Right power <input type="text" name="RightPower" value="0" />
          <input type="submit" name="CustomPower" value="Set power" />
        </form>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
